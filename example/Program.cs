// Does Unity's part for Define: creates it, loads the saved data, runs its frames, then quits.
using System;
using System.Threading;
using GameDefine;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument is the run time in seconds, 3 when none is given; text that is
            // not a number throws.
            int seconds = args.Length > 0 ? int.Parse(args[0]) : 3;

            Define define = Define.Instance;
            define.read_information();

            // At 30 frames per second, the default 3 seconds gives 90 frames; a rate of 0 or less
            // runs no frames.
            int frameCount = seconds * Application.targetFrameRate;
            for (int i = 0; i < frameCount; ++i)
            {
                Application.RunFrame(1.0f / Application.targetFrameRate);
                // Sleeps one frame's length in whole milliseconds (1000 / 30 = 33), so frames come
                // at about real time.
                Thread.Sleep(1000 / Application.targetFrameRate);
            }

            Console.WriteLine("language: " + Localization.Get("language"));
            foreach (iProduct product in Define._arrInAppProducts)
            {
                Console.WriteLine("product: " + product.idnr + " " + product.name + " " + product.cost);
            }
            Console.WriteLine("device: " + (Define._isLowSystem ? "low-spec" : Define._isSuperHighSpec ? "high-spec" : "mid-range"));
            Console.WriteLine("coin: " + define.Coin + ", gems: " + Define._gemCount.Int + ", stage: " + Define._stageNo.Int
                + ", skill 0 level: " + StaticData.SkillTable.Instance.GetLv(0));

            // Sends OnApplicationQuit to the live behaviours, then writes the prefs to the file
            // printed below.
            Application.Quit();
            Console.WriteLine("saved: " + PlayerPrefs.filePath);
        }
    }
}
