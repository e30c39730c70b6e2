/*
 * Adds two private integer constants to the partial BackTester class, visible to its other parts.
 */
using System.Collections.Generic;
using System.IO.Compression;
using fenviLin.TradingObjects;
using beeScripts;

namespace fenviLin
{
    public partial class BackTester
    {
        private const int MAGIC_NUMBER = 210645211;
        private const int BINARYWRITER_VERSION = 1;
    }
}
