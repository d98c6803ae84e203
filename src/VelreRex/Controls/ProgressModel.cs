/*
 * Describes one progress range: its color, start and end values, and thickness, default 5.
 */
using Newtonsoft.Json;

namespace VelreRex.Controls
{
    public class ProgressModel
    {
        public string Color { get; set; }
        public int StartValue { get; set; }
        public int EndValue { get; set; }
        public int Thickness { get; set; } = 5;
    }
}
