/*
 * xUnit tests that pin the outputs of Define's helper methods on the shared instance. They cover
 * number shortening with unit letters, string and array conversions, validation, URL and colour
 * text, time spans and day counts, clamping, interpolation, Bézier points, bit flags, OS version
 * parsing, store links, and AES and compression round trips. Each case gives a fixed input with
 * its exact expected value, so the cases double as worked examples of the helpers.
 */
using System;
using UnityEngine;
using Xunit;

namespace GameDefine.Tests
{
    public class HelperTests
    {
        [Fact]
        public void TextAndNumbers()
        {
            Define define = Define.Instance;

            // 1234 / 1000 = 1.234, shown with one decimal as 1.2 and the K unit.
            Assert.Equal("1.2K", define.NumberToSpecialUnit(new BigInteger("1234")));
            Assert.Equal(new[] { 1, 2, 3 }, define.ConvertStringToIntArray("1, 2,3"));
            Assert.Equal("1,2,3", define.ConvertIntArrayToString(new[] { 1, 2, 3 }));
            // Either separator splits, and the empty piece between ';' and ',' must be dropped.
            Assert.Equal(new[] { "a", "b", "c" }, Define.split_string(",", "a,b;,c", ";"));
            Assert.Equal(12, define.GetIndexFromString("Stage12", "Stage"));
            Assert.True(Define.isVilidateString("ab"));
            Assert.Equal("a%20b%26c", define.EscapeURL("a b&c"));
            // Red 255, green 0 and blue 16 give FF, 00 and 10 in brackets, and alpha is left out.
            Assert.Equal("[FF0010]", define.HexConverter(new Color32(255, 0, 16, 255)));
            Assert.Equal("a+b", define.ReplaceString("a-b", "-", "+"));
            string hidden = Define.XOR_EncryptDecrypt("Blade", 7);
            Assert.NotEqual("Blade", hidden);
            Assert.Equal("Blade", Define.XOR_EncryptDecrypt(hidden, 7));
        }

        [Fact]
        public void NumberToSpecialUnitKeepsOneDecimalAndCapsTheUnit()
        {
            Define define = Define.Instance;

            Assert.Equal("999", define.NumberToSpecialUnit("999"));
            Assert.Equal("1.2K", define.NumberToSpecialUnit("1234"));
            Assert.Equal("1.2M", define.NumberToSpecialUnit("1234567"));
            // 123456 / 1000 = 123.456 must show as 123.4, so the decimal is cut, not rounded to
            // 123.5.
            Assert.Equal("123.4K", define.NumberToSpecialUnit("123456"));
            Assert.Equal("10.0zz", define.NumberToSpecialUnit("1" + new string('0', 100)));
        }

        [Fact]
        public void ShortStringsAreNotValid()
        {
            Assert.False(Define.isVilidateString(null));
            Assert.False(Define.isVilidateString("a"));
            // Three letters fail against a bound of 3, while with the default bound two letters
            // pass and one fails.
            Assert.False(Define.isVilidateString("abc", 3));
        }

        [Fact]
        public void TimeAndMaths()
        {
            Define define = Define.Instance;
            DateTime start = new DateTime(2026, 1, 1, 23, 0, 0);

            Assert.Equal(TimeSpan.FromMinutes(90), define.DeltaTime(start.ToBinary(), start.AddMinutes(90).ToBinary()));
            // From 23:00 to 01:00 crosses midnight and must count 1 day, even with the later time
            // given first.
            Assert.Equal(1, define.GetDayCount(start.AddHours(2), start));
            Assert.Equal(1200, define.GetBuffTime(0));
            // 5 + 7 = 12 must be held to the maximum 10; below, 5 − 7 = −2 is held to the minimum
            // 0.
            Assert.Equal(10.0f, define.increase_clamp(5, 0, 10, 7));
            Assert.Equal(-Math.PI / 2, define.get_angle(1, 0, 0, 1), 5);
            // A quadratic Bézier at t = 0.5 is 0.25·P0 + 0.5·P1 + 0.25·P2 = (0, 0) + (0.5, 1) +
            // (0.5, 0) = (1, 1).
            Vector2 mid = define.GetBezierCurv2D(new Vector2(0, 0), new Vector2(1, 2), new Vector2(2, 0), 0.5f);
            Assert.Equal((1.0f, 1.0f), (mid.x, mid.y));
            // The value runs from 0 to 10 over time 0 to 2, so at time 1 it is halfway, 5.
            Assert.Equal(5.0f, define.GetLinderFloat(0, 10, 0, 2, 1));
            Assert.Equal(5.0f, define.GetLinerVector2D(new Vector2(0, 0), new Vector2(10, 0), 0, 2, 1).x);
            Assert.Equal(0.5f, define.GetRatePer(10, 20, 15));
            Assert.Equal(15.0f, define.GetRateValue(10, 20, 0.5f));
            Assert.True(Define.GetFlag(Define.SetFlag(1, 4), 4));
            SystemInfo.operatingSystem = "iPhone OS 9.3.5";
            // A version string of 9.3.5 must give 9.0, the major number only; the Android value is
            // put back for later tests.
            Assert.Equal(9.0f, Define.iOSVersion);
            SystemInfo.operatingSystem = "Android OS 10 / API-29";
            Assert.InRange(Define.GetRandom.Next(10), 0, 9);
        }

        [Fact]
        public void TimeAndMathsBranches()
        {
            Define define = Define.Instance;
            DateTime day = new DateTime(2026, 1, 1, 10, 0, 0);

            Assert.Equal(0, define.GetDayCount(day.AddHours(5), day));
            Assert.Equal(4, define.GetDayCount(day, day.AddDays(4)));
            // Index 2 must be a full day, 86,400 seconds, while index 0 is 1,200 seconds.
            Assert.Equal(24 * 60 * 60, define.GetBuffTime(2));
            Assert.Equal(0.0f, define.increase_clamp(5, 0, 10, -7));
            Assert.Equal(10.0f, define.GetLinderFloat(0, 10, 0, 2, 3));
            Assert.Equal(0.0f, define.GetLinderFloat(0, 10, 0, 2, -1));
            // 5 is binary 101: the 2 bit is clear, and the 4 bit is already set, so setting it
            // again leaves 5.
            Assert.False(Define.GetFlag(5, 2));
            Assert.Equal(5u, Define.SetFlag(5, 4));
        }

        [Fact]
        public void BezierCurve3DGivesTheMiddlePoint()
        {
            Vector3 mid = new Vector3();
            // Per axis, 0.25·0 + 0.5·(1, 2, 4) + 0.25·(2, 0, 0) = (1, 1, 2).
            Define.Instance.GetBezierCurv3D(ref mid, new Vector3(0, 0, 0), new Vector3(1, 2, 4), new Vector3(2, 0, 0), 0.5f);

            Assert.Equal((1.0f, 1.0f, 2.0f), (mid.x, mid.y, mid.z));
        }

        [Fact]
        public void SpecialTextIsFoundAnywhereInAName()
        {
            Assert.True(Define.Instance.CheckingSpecialText("bad@name"));
            Assert.True(Define.Instance.CheckingSpecialText("bad name"));
            Assert.False(Define.Instance.CheckingSpecialText("goodname"));
        }

        [Fact]
        public void StorePagesOpenTheirUrls()
        {
            Define define = Define.Instance;

            define.ConnectReviewPage();
            Assert.Equal("https://play.google.com/store/apps/details?id=com.elmeren.bladecrafter&reviewId=0", Application._openedURL);
            define.ConnectReviewPage_Android("com.example.other");
            Assert.Equal("https://play.google.com/store/apps/details?id=com.example.other&reviewId=0", Application._openedURL);
            define.ConnectIOSAppLink(Define.app_idnr);
            Assert.Equal("https://itunes.apple.com/app/id1339495000", Application._openedURL);
        }

        [Fact]
        public void EncryptionRoundTrip()
        {
            string secret = Define.AES_Encrypt("코인 12345");

            Assert.NotEqual("코인 12345", secret);
            Assert.Equal("코인 12345", Define.AES_Decrypt(secret));
        }

        [Fact]
        public void CompressionRoundTrip()
        {
            string text = string.Concat(System.Linq.Enumerable.Repeat("{\"stage\":12,\"coin\":345}", 50));
            string packed = Define.GetCompressed(text);

            // Fifty repeats of one short JSON text must pack shorter than the text and unpack to
            // it exactly.
            Assert.True(packed.Length < text.Length);
            Assert.Equal(text, Define.GetUnCompressed(packed));
        }
    }
}
