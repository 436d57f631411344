/*
 * xUnit tests that drive the shared Define instance through its device calls. They cover caching a
 * texture under its file name, writing a screenshot PNG, signing in to Play Games only while the
 * network is reachable, and starting billing. The results are read back through fields the stubs
 * expose. Reachability, sign-in and the shown flags are static, so they carry over between tests.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameDefine.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void ImagesAreCachedByFileNameAndScreenshotsWritten()
        {
            Define define = Define.Instance;
            define.SaveImageToLocal("http://cdn.example/img/hero.png", new Texture2D(3, 2, TextureFormat.RGBA32, false));

            Texture2D loaded = null;
            // Expects a hit for another host and folder with the same file name, and misses for a
            // bare name and for a name never saved.
            Assert.True(define.GetImageFromLocal("https://cdn.example/other/hero.png", ref loaded));
            Assert.Equal((3, 2), (loaded.width, loaded.height));
            Assert.False(define.GetImageFromLocal("hero.png", ref loaded));
            Assert.False(define.GetImageFromLocal("http://cdn.example/none.png", ref loaded));

            bool called = false;
            IEnumerator shot = define.ScreenshotEncode("shot.png", go => called = true);
            // Runs the coroutine to its end by hand, since RunFrame does not step coroutines; it
            // must finish and call back.
            while (shot.MoveNext())
            {
            }
            Assert.True(called);
            Texture2D screen = new Texture2D(1, 1, TextureFormat.RGBA32, false);
            screen.LoadImage(File.ReadAllBytes(Define.dataPath + "/shot.png"));
            // The PNG must have the Screen size, 1080 by 1920 unless a test changed it.
            Assert.Equal((Screen.width, Screen.height), (screen.width, screen.height));
        }

        [Fact]
        public void PlayGamesSignsInOnlyOnline()
        {
            Define define = Define.Instance;
            Application.internetReachability = NetworkReachability.NotReachable;
            define.LoginGameCenter();
            define.ShowLeadboard();
            define.ShowAchievement();

            Assert.False(define.isSignedGameCenter());
            Assert.Equal(string.Empty, define.GetGameCenterIdnr());
            // Offline, sign-in must fail, the id must be empty and neither Play Games page may
            // open.
            Assert.False(Prime31.PlayGameServices._leaderboardsShown || Prime31.PlayGameServices._achievementsShown);

            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            define.LoginGameCenter();
            define.ShowLeadboard();
            define.ShowAchievement();

            Assert.True(define.isSignedGameCenter());
            Assert.NotEmpty(define.GetGameCenterIdnr());
            Assert.True(Prime31.PlayGameServices._leaderboardsShown && Prime31.PlayGameServices._achievementsShown);
            // Puts reachability back to offline, since it is static and later tests share it.
            Application.internetReachability = NetworkReachability.NotReachable;
        }

        [Fact]
        public void PurchaseStartsBillingWithTheLicenceKeyAndNothingIsBought()
        {
            Define define = Define.Instance;
            define.init_purchase();

            Assert.Equal("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY", Prime31.GoogleIAB._publicKey);
            Assert.Contains("com.elmeren.bladecrafter.stone00", Define._arrInAppProducts.Select(p => p.idnr));
            Assert.Equal(0, Define._isPurchase);
        }
    }
}
