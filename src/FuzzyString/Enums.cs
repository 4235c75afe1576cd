namespace FuzzyString
{
    /// <summary>
    /// Tolerances to be used by default when comparing fuzzy strings.
    /// </summary>
    public enum FuzzyStringComparisonTolerance
    {
        /// <summary>
        /// Strong tolerance.
        /// </summary>
        Strong,

        /// <summary>
        /// Normal tolerance.
        /// </summary>
        Normal,


        /// <summary>
        /// Weak tolerance.
        /// </summary>
        Weak,

        /// <summary>
        /// Manually set values of tolerances accordingly.
        /// </summary>
        Manual,
    }

    /// <summary>
    /// Options to be passed to comparison functions.  These reflect the different comparison algorithms available.
    /// </summary>
    public enum FuzzyStringComparisonOptions
    {
        /// <summary>
        /// Uses Hamming distance to measure string similarity.
        /// </summary>
        UseHammingDistance,

        /// <summary>
        /// Use Jaccard distance to measure string similarity.
        /// </summary>
        UseJaccardDistance,

        /// <summary>
        /// Uses Jaro distance to measure string similarity.
        /// </summary>
        UseJaroDistance,

        /// <summary>
        /// Uses Jaro-Winkler distance to measure string similarity.
        /// </summary>
        UseJaroWinklerDistance,

        /// <summary>
        /// Uses Levenshtein distance to measure string similarity.
        /// </summary>
        UseLevenshteinDistance,

        /// <summary>
        /// Uses Longest Common Subsequence to measure string similarity.
        /// </summary>
        UseLongestCommonSubsequence,

        /// <summary>
        /// Uses Longest Common Substring distance to measure string similarity.
        /// </summary>
        UseLongestCommonSubstring,

        /// <summary>
        /// Uses Normalized Levenshtein distance to measure string similarity.
        /// </summary>
        UseNormalizedLevenshteinDistance,

        /// <summary>
        /// Uses Overlap coefficient to measure string similarity.
        /// </summary>
        UseOverlapCoefficient,

        /// <summary>
        /// Uses Ratcliff-Obershelp similarity to measure string similarity.
        /// </summary>
        UseRatcliffObershelpSimilarity,

        /// <summary>
        /// Uses Sorensen-Dice distance to measure string similarity.
        /// </summary>
        UseSorensenDiceDistance,

        /// <summary>
        /// Uses Tanimoto coefficient to measure string similarity.
        /// </summary>
        UseTanimotoCoefficient,

        /// <summary>
        /// Compares strings based on case sensitivity.  If this is disabled comparisons will be made solely on a character by character basis.
        /// </summary>
        CaseSensitive,
    }
}
