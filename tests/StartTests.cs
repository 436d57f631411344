/*
 * Drives Define through game start-up and its per-frame work. Start-up reads options, sets the
 * frame rate, loads the language file, points the server at the host URL, lists the in-app
 * products and marks low or high spec devices. Each frame expires timed buffs, counts down the
 * click lock and sends a delayed analytics event. The tests share Define's static fields, so each
 * test resets the statics it relies on.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameDefine.Tests
{
    public class StartTests
    {
        // What Define.Instance does when the game starts
        private static Define Start()
        {
            // Start-up fills the product list and spec flags, which are statics. Clearing them
            // first keeps a second start from adding to what an earlier one left.
            Define._arrInAppProducts.Clear();
            Define._isLowSystem = false;
            Define._isSuperHighSpec = false;
            return new GameObject("Define").AddComponent<Define>();
        }

        [Fact]
        public void StartUpReadsOptionsLoadsLanguageAndListsProducts()
        {
            TestSetup.FreshPrefs();
            // Music is saved as off, so start-up must turn background audio off but leave effects
            // on.
            PlayerPrefs.SetInt("enablemusic", 0);
            Define define = Start();

            Assert.Equal(40, Application.targetFrameRate);
            Assert.False(AudioManager.Instance._isBGAOn);
            Assert.True(AudioManager.Instance._isEffectOn);
            Assert.Equal("English", Localization.Get("language"));
            Assert.Equal(Define._HostURL, Server.Instance._baseUrl);
            // The product ids share one prefix, which is stripped here. The six costs line up with
            // the ids in order.
            Assert.Equal(new[] { "beginner", "intermediate", "stone00", "stone01", "stone02", "stone03" },
                Define._arrInAppProducts.Select(p => p.idnr.Replace("com.elmeren.bladecrafter.", "")));
            Assert.Equal(new[] { 4.99f, 19.99f, 1.99f, 4.99f, 9.99f, 19.99f }, Define._arrInAppProducts.Select(p => p.cost));
            Assert.False(Define._isLowSystem || Define._isSuperHighSpec);
            GameObject.Destroy(define.gameObject);
        }

        [Fact]
        public void StartUpMarksLowAndHighSpecDevices()
        {
            // With two cores the device counts as low spec. Eight cores with 4000 memory and 480
            // dpi count as super high spec, and each start sets only one of the two flags.
            SystemInfo.processorCount = 2;
            Define low = Start();
            Assert.True(Define._isLowSystem && !Define._isSuperHighSpec);

            SystemInfo.processorCount = 8;
            SystemInfo.systemMemorySize = 4000;
            Screen.dpi = 480;
            Define high = Start();
            Assert.True(Define._isSuperHighSpec && !Define._isLowSystem);

            SystemInfo.systemMemorySize = 3000;
            Screen.dpi = 400;
            GameObject.Destroy(low.gameObject);
            GameObject.Destroy(high.gameObject);
        }

        [Fact]
        public void OptionsAreSavedAndReadBack()
        {
            TestSetup.FreshPrefs();
            Define define = Define.Instance;
            // Every option is saved as false and then set to true in memory. So read_option after
            // Restart must bring the false values back, and it also passes the sound flags on to
            // AudioManager.
            Define._enablesound = Define._enablemusic = Define._enablealarm = Define._enablespeech = Define._enablequality = false;
            Define._language = (int)eLanguage.German;
            define.save_option();

            Define._enablesound = Define._enablemusic = Define._enablealarm = Define._enablespeech = Define._enablequality = true;
            Define._language = 0;
            TestSetup.Restart();
            define.read_option();

            Assert.False(Define._enablesound || Define._enablemusic || Define._enablealarm || Define._enablespeech || Define._enablequality);
            Assert.Equal((int)eLanguage.German, Define._language);
            Assert.False(AudioManager.Instance._isBGAOn || AudioManager.Instance._isEffectOn);
        }

        [Fact]
        public void SystemLanguageIsTheDefaultAndReplacesAnEarlierOneInOldSaves()
        {
            Define define = Define.Instance;
            TestSetup.FreshPrefs();
            Application.systemLanguage = SystemLanguage.Japanese;
            define.read_option();
            Assert.Equal((int)eLanguage.Japanese, Define._language);

            // A saved English with no version key is replaced by the system language. A saved
            // German is kept, and once a version key exists, English is kept too.
            Application.systemLanguage = SystemLanguage.Korean;
            PlayerPrefs.SetInt("languageType", (int)eLanguage.English);
            define.read_option();
            Assert.Equal((int)eLanguage.Korean, Define._language);

            PlayerPrefs.SetInt("languageType", (int)eLanguage.German);
            define.read_option();
            Assert.Equal((int)eLanguage.German, Define._language);

            PlayerPrefs.SetInt("languageType", (int)eLanguage.English);
            PlayerPrefs.SetString(Define.Key_Version, "1.60");
            define.read_option();
            Assert.Equal((int)eLanguage.English, Define._language);
            Application.systemLanguage = SystemLanguage.English;
        }

        [Fact]
        public void EachLanguageLoadsItsFile()
        {
            // Language numbers index this list of file names in order. 99 is out of range and
            // falls back to English, and the language is then put back to 0.
            string[] files = { "English", "Korean", "Japan", "China", "Taiwan", "France", "Germany", "Portugal" };
            for (int language = 0; language < files.Length; ++language)
            {
                Define._language = language;
                Define.Instance.SettingLanguage();
                Assert.Equal(files[language], Localization.Get("language"));
            }

            Define._language = 99;
            Define.Instance.SettingLanguage();
            Assert.Equal("English", Localization.Get("language"));
            Define._language = 0;
        }

        [Fact]
        public void FramesExpireBuffsAndSaveThem()
        {
            TestSetup.FreshPrefs();
            Define.Instance.read_information();
            // Paid buff slots 0 and 2 both started 1300 seconds ago, yet only slot 0 is cleared,
            // so each slot has its own lifetime. For video, 700 seconds clears slot 0 while 500
            // seconds leaves slot 1.
            long old = DateTime.Now.AddSeconds(-1300).ToBinary();
            long recent = DateTime.Now.AddSeconds(-500).ToBinary();
            Define._paidBufLastTime.SetAt(0, old);
            Define._paidBufLastTime.SetAt(2, old);
            Define._videoLastTime.SetAt(0, DateTime.Now.AddSeconds(-700).ToBinary());
            Define._videoLastTime.SetAt(1, recent);
            float adTimer = Define.m_timerAdMobShow;

            Application.RunFrame(1.0f);

            Assert.Equal(0, Define._paidBufLastTime.At(0));
            Assert.Equal(old, Define._paidBufLastTime.At(2));
            Assert.Equal(0, Define._videoLastTime.At(0));
            Assert.Equal(recent, Define._videoLastTime.At(1));
            // Clearing a slot saves both time lists, and the ad timer grows by the frame's one
            // second.
            Assert.True(PlayerPrefs.HasKey(Define.Key_PaidBufLastTime) && PlayerPrefs.HasKey(Define.Key_VideoLastTime));
            Assert.Equal(adTimer + 1.0f, Define.m_timerAdMobShow);
            Define._paidBufLastTime.SetAt(2, 0);
            Define._videoLastTime.SetAt(1, 0);
        }

        [Fact]
        public void ClicksWaitWhileTheScreenFades()
        {
            Define define = Define.Instance;
            int clicks = 0;
            GameObject button = new GameObject("button");
            define.AddClickEventListener(button, go => ++clicks);

            // While fading, each frame holds the click lock at 0.2 seconds and clicks are dropped.
            // Once the fade ends, the lock falls by the frame time, from 0.2 to about 0.1 and then
            // to 0, and clicks go through again.
            AutoFade.Fading = true;
            Application.RunFrame(0.5f);
            Assert.Equal(0.2f, UIEventListener._OnClickEnabledTime);
            UIEventListener.Get(button).OnClick();
            Assert.Equal(0, clicks);

            AutoFade.Fading = false;
            Application.RunFrame(0.1f);
            Assert.InRange(UIEventListener._OnClickEnabledTime, 0.09f, 0.11f);
            Application.RunFrame(0.1f);
            Assert.Equal(0.0f, UIEventListener._OnClickEnabledTime);
            UIEventListener.Get(button).OnClick();
            Assert.Equal(1, clicks);
        }

        // One frame a second: each frame ticks the second timer once
        private static void RunSeconds(int seconds)
        {
            for (int i = 0; i < seconds; ++i)
            {
                Application.RunFrame(1.0f);
            }
        }

        [Fact]
        public void AnalyticsEventGoesOutOnlyOnline()
        {
            Define define = Define.Instance;
            GameObject analytics = new GameObject("GoogleAnalytics");
            analytics.AddComponent<GoogleAnalytics>();
            GoogleAnalytics._sentEvents.Clear();

            // The 101 offline seconds send nothing and don't count. Once online, 100 more seconds
            // still send nothing, and the next second sends the single event.
            RunSeconds(101);
            Assert.Empty(GoogleAnalytics._sentEvents);

            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            RunSeconds(100);
            Assert.Empty(GoogleAnalytics._sentEvents);
            RunSeconds(1);
            Assert.Equal(new[] { "GameConnect/Play" }, GoogleAnalytics._sentEvents);

            // Resets the network state and the analytics instance for the tests that follow.
            Application.internetReachability = NetworkReachability.NotReachable;
            GameObject.Destroy(analytics);
            GoogleAnalytics.instance = null;
        }
    }
}
