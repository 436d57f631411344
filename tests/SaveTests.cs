/*
 * Checks that Define's saved fields survive a save, a wipe of the in-memory values and a reload
 * from the PlayerPrefs file. It also checks that stored strings are encrypted and that
 * save_information touches the disk only when its second argument is true. The last two tests
 * check the fixes that read_information and the Coin setter apply on load and on write.
 */
using UnityEngine;
using Xunit;

namespace GameDefine.Tests
{
    public class SaveTests
    {
        [Fact]
        public void EachKindOfSavedValueComesBackAfterRestart()
        {
            TestSetup.FreshPrefs();
            Define define = Define.Instance;
            define.Coin = new BigInteger("123456789012345678901234567890");
            Define._gemCount.Int = 77;
            Define._materialCount.SetAt(1, 3);
            Define._weapon.SetAt(2, 9000000000L);
            Define._materialTime = 424242L;
            Define._tutorialNo = 5;
            // Everything set above goes out in one call. The gem value must be stored encrypted,
            // so the raw string differs from "77" but decrypts to it.
            define.save_information();

            Assert.NotEqual("77", PlayerPrefs.GetString(Define.Key_GemCount));
            Assert.Equal("77", Define.AES_Decrypt(PlayerPrefs.GetString(Define.Key_GemCount)));

            // Each field is zeroed first, so the asserts below can only pass if read_information
            // restores the values from the file.
            Define._coin = new BigInteger();
            Define._gemCount.Int = 0;
            Define._materialCount.SetAt(1, 0);
            Define._weapon.SetAt(2, 0);
            Define._materialTime = 0;
            Define._tutorialNo = 0;
            TestSetup.Restart();
            define.read_information();

            Assert.Equal("123456789012345678901234567890", define.Coin.ToString());
            Assert.Equal(77, Define._gemCount.Int);
            Assert.StartsWith("[0,3,0", Define._materialCount.ToJsonString());
            Assert.Equal(9000000000L, Define._weapon.At(2));
            Assert.Equal(424242L, Define._materialTime);
            Assert.Equal(5, Define._tutorialNo);
        }

        [Fact]
        public void SaveInformationWritesTheDiskOnlyWhenAsked()
        {
            TestSetup.FreshPrefs();
            Define define = Define.Instance;
            Define._stageNo.Int = 12;

            // Without true, the new stage number is not written out, so after Restart the key is
            // absent. An unknown key with true writes nothing either.
            define.save_information(Define.Key_StageNo);
            define.save_information("unknown key", true);
            TestSetup.Restart();
            Assert.False(PlayerPrefs.HasKey(Define.Key_StageNo));
            Assert.False(PlayerPrefs.HasKey("unknown key"));

            define.save_information(Define.Key_StageNo, true);
            TestSetup.Restart();
            Assert.Equal("12", Define.AES_Decrypt(PlayerPrefs.GetString(Define.Key_StageNo)));
        }

        [Fact]
        public void CoinNeverGoesBelowZero()
        {
            Define define = Define.Instance;
            // A negative amount is clamped to zero, and the setter saves the clamped value
            // straight away.
            define.Coin = -5;

            Assert.Equal("0", define.Coin.ToString());
            Assert.Equal("0", Define.AES_Decrypt(PlayerPrefs.GetString(Define.Key_Coin)));
        }

        [Fact]
        public void ReadInformationKeepsSkillZeroAtLevelOneAndPicksAWord()
        {
            TestSetup.FreshPrefs();
            Define._skillLv = 0x0300;   // skill 1 at level 3, skill 0 at 0
            Define._wordMission.SetArray("[0,0,0,0,0,0]");

            Define.Instance.read_information();

            Assert.Equal(1, StaticData.SkillTable.Instance.GetLv(0));
            Assert.Equal(3, StaticData.SkillTable.Instance.GetLv(1));
            // 0x0300 is 768, and raising skill 0 to level 1 gives 769, which read_information
            // writes back. The all-zero mission array gets its first four slots set to 1, and the
            // last two may be 0 or 1.
            Assert.Equal("769", Define.AES_Decrypt(PlayerPrefs.GetString(Define.Key_SkillLv)));
            Assert.Matches(@"^\[1,1,1,1(,[01]){2}\]$", Define._wordMission.ToJsonString());
        }
    }
}
