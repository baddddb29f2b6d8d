/*
 * Holds a plan's name in one property, initially null.
 */
namespace Train
{
    public class DataPlan
    {
        private string name; public string Name 
        { 
            get { return this.name; }
            set { this.name = value; }
        }
    }
}
