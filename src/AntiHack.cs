/*
 * Holds ints XOR-masked with a random key that is drawn again on every write, so the stored field
 * never holds the plain value. AntiHackIntArray keeps a fixed number of these and moves them to
 * and from a JSON int array.
 */
using System;
using System.Text.Json;

namespace GameDefine
{
    // 메모리 변조 방지 - 값을 임의의 키로 XOR해서 보관
    public class AntiHackInt
    {
        private int m_key;
        private int m_masked;

        public AntiHackInt(int value)
        {
            Int = value;
        }

        public int Int
        {
            get { return m_masked ^ m_key; }
            set
            {
                // A fresh key comes with each set. Writing 5 with key 9 stores 12, and reading
                // gives 12 ^ 9 = 5.
                m_key = System.Random.Shared.Next();
                m_masked = value ^ m_key;
            }
        }
    }

    public class AntiHackIntArray
    {
        private AntiHackInt[] m_values;

        public AntiHackIntArray(int count)
        {
            m_values = new AntiHackInt[count];
            for (int i = 0; i < count; ++i)
            {
                m_values[i] = new AntiHackInt(0);
            }
        }

        public void SetAt(int index, int value)
        {
            m_values[index].Int = value;
        }

        // [0,3,1]
        public string ToJsonString()
        {
            return JsonSerializer.Serialize(Array.ConvertAll(m_values, v => v.Int));
        }

        public void SetArray(string json)
        {
            int[] values = JsonSerializer.Deserialize<int[]>(json);
            // Extra JSON elements are dropped, and slots past the end of a shorter array keep
            // their old values.
            for (int i = 0; i < values.Length && i < m_values.Length; ++i)
            {
                SetAt(i, values[i]);
            }
        }
    }
}
