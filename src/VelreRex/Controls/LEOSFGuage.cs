/*
 * Draws the journey gauge. Data and circulargauge must be set before Proceed is called, which
 * rebuilds the whole scale from the flags and weights.
 */
using Xamarin.Forms;
using Syncfusion.SfGauge.XForms;

using Models;

namespace VelreRex.Controls
{
    /// <summary>
    /// Fills a circular gauge from the stored milestones: one range per milestone in GaugeDetail's
    /// order, as long as its weight, in its level's colour, dark once done.
    /// </summary>
    public class LEOSFGuage
    {
        public GaugeData Data { get; set; }
        public SfCircularGauge circulargauge { get; set; }

        /// <summary>
        /// The done weights add up to GaugeDetail.GaugePercentage, which is also the header.
        /// </summary>
        public void Proceed()
        {
            var colors = new ProgressColors();
            // The array order fixes where each range sits along the scale: each range starts where
            // the one before it ended.
            var milestones = new[]
            {
                (Data.Gl, GaugeDetail.PercentageGetBrarevel, colors.Level1_LightColor, colors.Level1_DarkColor),
                (Data.Ve, GaugeDetail.PercentageVerifyEmail, colors.Level1_LightColor, colors.Level1_DarkColor),
                (Data.Lm, GaugeDetail.PercentageBrarevelMember, colors.Level1_LightColor, colors.Level1_DarkColor),
                (Data.Inv, GaugeDetail.PercentageInvite, colors.Level1_LightColor, colors.Level1_DarkColor),
                (Data.Mt, GaugeDetail.PercentageMyTeam, colors.Level2_LightColor, colors.Level2_DarkColor),
                (Data.Inv10, GaugeDetail.PercentageInvite10, colors.Level2_LightColor, colors.Level2_DarkColor),
                (Data.Fu, GaugeDetail.PercentageFollowUp, colors.Level2_LightColor, colors.Level2_DarkColor),
                (Data.Inv100, GaugeDetail.PercentageInvite100, colors.Level2_LightColor, colors.Level2_DarkColor),
                (Data.Br, GaugeDetail.PercentageBronze, colors.Bronze_LightColor, colors.Bronze_DarkColor),
                (Data.Sl, GaugeDetail.PercentageSilver, colors.Silver_LightColor, colors.Silver_DarkColor),
                (Data.Go, GaugeDetail.PercentageGold, colors.Gold_LightColor, colors.Gold_DarkColor),
                (Data.Pl, GaugeDetail.PercentagePlatinum, colors.Platinum_LightColor, colors.Platinum_DarkColor)
            };

            var scale = new Scale();
            int start = 0;
            int done = 0;
            // Say the first two weights are 5 and 10: Gl covers 0 to 5 and Ve covers 5 to 15, and
            // if only Ve has flag 1, done is 10.
            foreach (var (flag, weight, light, dark) in milestones)
            {
                // Only a flag equal to 1 counts as done; any other value gets the light colour and
                // adds nothing to done.
                var progress = new ProgressModel { Color = flag == 1 ? dark : light, StartValue = start, EndValue = start + weight };
                scale.Ranges.Add(new Range { StartValue = progress.StartValue, EndValue = progress.EndValue, Color = Color.FromHex(progress.Color), Thickness = progress.Thickness });
                if (flag == 1)
                {
                    done += weight;
                }
                start += weight;
            }
            // The header is the sum of the done weights, not a share worked out against the total
            // of all weights.
            GaugeDetail.GaugePercentage = done.ToString();

            // Scales and headers are cleared first, so calling Proceed again replaces the drawing
            // rather than stacking a second scale or header on top.
            circulargauge.Scales.Clear();
            circulargauge.Scales.Add(scale);
            circulargauge.Headers.Clear();
            circulargauge.Headers.Add(new Header { Text = GaugeDetail.GaugePercentage + "%" });
        }
    }
}
