/*
 * Pairs a ResponseStatus with a BRAREVELParent, both created in the constructor so neither
 * property starts null.
 */
using VelreRex.Resx;

namespace Models
{
    public class BRAREVELJourney
    {
        public ResponseStatus Response { get; set; }
        public BRAREVELParent Parent { get; set; }
        
        public BRAREVELJourney()
        {
            Response = new ResponseStatus();
            Parent = new BRAREVELParent();
        }
    }

    
}
