/*
 * A plain serializable holder for a high percentage, an edge value, minimum, suggested and search
 * minimums, and analysis memory. Every property defaults to zero.
 */
using System;

namespace SOLDERA.NormalizeBI.Model
{
    [Serializable]
    public class MemoryEntity
    {
        public double HighPercent { get; set; }

        public int EDGE { get; set; }

        public int MinValue { get; set; }

        public int SuggestMinValue { get; set; }

        public int MinSearchValue { get; set; }

        public int SuggestSearchMinValue { get; set; }

        public int AnalyzeMemory { get; set; }
    }
}
