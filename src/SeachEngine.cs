/*
 * Holds a command line and a Java memory setting, both as plain strings.
 */
using System;

namespace SOLDERA.NormalizeBI.Model
{
    public class SeachEngine
    {
        public String CommandLine { get; set; }
        public String JavaMemory { get; set; }
    }
}
