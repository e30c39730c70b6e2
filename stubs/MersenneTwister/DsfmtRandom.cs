// Stand-in for the MersenneTwister library's DsfmtRandom (not served by any registry): a System.Random
// driven by the MT19937 Mersenne Twister, giving doubles in [0, 1) with 53 random bits.
using System;

namespace MersenneTwister
{
    public sealed class DsfmtRandom : Random
    {
        private const int N = 624;
        private const int M = 397;
        private readonly uint[] state = new uint[N];
        private int index = N;

        private DsfmtRandom(int seed)
        {
            state[0] = (uint)seed;
            for (int i = 1; i < N; i++)
                state[i] = unchecked(1812433253u * (state[i - 1] ^ (state[i - 1] >> 30)) + (uint)i);
        }

        public static Random Create(int seed)
        {
            return new DsfmtRandom(seed);
        }

        private uint NextUInt32()
        {
            if (index >= N)
            {
                for (int i = 0; i < N; i++)
                {
                    uint y = (state[i] & 0x80000000u) | (state[(i + 1) % N] & 0x7fffffffu);
                    state[i] = state[(i + M) % N] ^ (y >> 1) ^ ((y & 1u) != 0 ? 0x9908b0dfu : 0u);
                }
                index = 0;
            }
            uint x = state[index++];
            x ^= x >> 11;
            x ^= (x << 7) & 0x9d2c5680u;
            x ^= (x << 15) & 0xefc60000u;
            x ^= x >> 18;
            return x;
        }

        protected override double Sample()
        {
            ulong a = NextUInt32() >> 5, b = NextUInt32() >> 6;
            return (a * 67108864.0 + b) / 9007199254740992.0;
        }

        public override int Next()
        {
            return (int)(NextUInt32() >> 1);
        }

        public override int Next(int maxValue)
        {
            return (int)(Sample() * maxValue);
        }

        public override int Next(int minValue, int maxValue)
        {
            return minValue + (int)(Sample() * ((long)maxValue - minValue));
        }

        public override double NextDouble()
        {
            return Sample();
        }

        public override void NextBytes(byte[] buffer)
        {
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = (byte)NextUInt32();
        }
    }
}
