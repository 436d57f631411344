/*
 * Holds a fixed-length array of longs, read and written one element at a time, that round-trips
 * through a JSON array.
 */
using System;
using System.Text.Json;

namespace GameDefine
{
    public class LongArray
    {
        private long[] m_values;

        public LongArray(int count)
        {
            m_values = new long[count];
        }

        public long At(int index)
        {
            return m_values[index];
        }

        public void SetAt(int index, long value)
        {
            m_values[index] = value;
        }

        // [0,3,1]
        public string ToJsonString()
        {
            return JsonSerializer.Serialize(m_values);
        }

        public void SetArray(string json)
        {
            long[] values = JsonSerializer.Deserialize<long[]>(json);
            // Copies only as many elements as both arrays have, so longer input is cut and shorter
            // input leaves the tail unchanged.
            Array.Copy(values, m_values, Math.Min(values.Length, m_values.Length));
        }
    }
}
