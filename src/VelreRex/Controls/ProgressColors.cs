/*
 * Holds settable #RRGGBB color strings: a fallback plus light and dark variants for each level,
 * from Level1 and Level2 through Bronze to Platinum.
 */
namespace VelreRex.Controls
{
    public class ProgressColors
    {
        /// <summary>
        /// Same default as the Bronze, Silver, Gold and Platinum light colors; only the Level1 and
        /// Level2 light colors differ.
        /// </summary>
        public string NoColor { get; set; } = "#801970";

        public string Level1_LightColor { get; set; } = "#006699";
        public string Level1_DarkColor { get; set; } = "#3abdee";

        public string Level2_LightColor { get; set; } = "#b71b6b";
        public string Level2_DarkColor { get; set; } = "#e41b6b";


        public string Bronze_LightColor { get; set; } = "#801970";
        public string Bronze_DarkColor { get; set; } = "#e9531f";


        public string Silver_LightColor { get; set; } = "#801970";
        public string Silver_DarkColor { get; set; } = "#dadada";


        public string Gold_LightColor { get; set; } = "#801970";
        public string Gold_DarkColor { get; set; } = "#e7c607";


        public string Platinum_LightColor { get; set; } = "#801970";
        public string Platinum_DarkColor { get; set; } = "#ededed";

    }
}
