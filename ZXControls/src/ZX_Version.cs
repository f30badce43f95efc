/*
 * Holds the library's version string as a compile-time constant.
 */
using System;

namespace ZXControls
{
    public class ZX_VERSION
    {
        public const string Version = "1.0.0";
    }
}
