using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// Define keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameDefine.Tests
{
    static class TestSetup
    {
        // The tests never read the PlayerPrefs that a run of the program saved.
        [ModuleInitializer]
        internal static void FreshPrefs()
        {
            PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "define-tests-" + Guid.NewGuid() + ".json");
        }

        // The program starts again and reads what was saved.
        internal static void Restart()
        {
            PlayerPrefs.filePath = PlayerPrefs.filePath;
        }
    }
}
