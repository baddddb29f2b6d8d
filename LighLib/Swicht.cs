namespace LighLib
{
    /// <summary>
    /// A switch on the plan canvas. TemplateName is the base name; the template drawn is that name
    /// plus "a" for left and "b" for right.
    /// </summary>
    public class Swicht : Element
    {
        public enum SwichtStatus { left, right };

        private SwichtStatus status = SwichtStatus.left;

        public SwichtStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
}
