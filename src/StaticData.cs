/*
 * Packs skill levels one byte each into the long Define._skillLv and saves after every change. It
 * also picks word-mission words, writing 1 or 0 per letter slot into Define._wordMission.
 */
using GameDefine;

namespace StaticData
{
    public class SkillTable
    {
        public static SkillTable Instance { get; } = new SkillTable();

        // 스킬 레벨 - 스킬 하나에 8비트 (Define._skillLv)
        public int GetLv(int index)
        {
            return (int)((Define._skillLv >> (index * 8)) & 0xFF);
        }

        public void SetLv(int index, int lv)
        {
            int shift = index * 8;
            // Clears the index's byte, then ORs in the low 8 bits of lv. Level 3 at index 1 clears
            // bits 8 to 15 and adds 0x300; level 256 becomes 0.
            Define._skillLv = (Define._skillLv & ~(0xFFL << shift)) | ((long)(lv & 0xFF) << shift);
            Define.Instance.save_information(Define.Key_SkillLv);
        }
    }

    public class WordMission
    {
        public static WordMission Instance { get; } = new WordMission();
        private static readonly string[] m_words = { "BLADE", "SWORD", "FORGE", "ANVIL", "RUNE", "SHIELD" };
        private int m_wordIndex = -1;

        // 새 단어 선택 - 글자별 필요량 (단어 뒤로는 0)
        public void SelectNewWord()
        {
            int index;
            do
            {
                // Redraws until the word differs from the last one. On the first call the last
                // index is -1, so any draw is taken.
                index = Define.GetRandom.Next(m_words.Length);
            }
            while (index == m_wordIndex);
            m_wordIndex = index;

            for (int i = 0; i < 6; ++i)
            {
                Define._wordMission.SetAt(i, i < m_words[index].Length ? 1 : 0);
            }
        }
    }
}
