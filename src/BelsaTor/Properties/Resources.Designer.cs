namespace BelsaTor.Properties
{
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("BelsaTor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap progressBarBackground
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("progressBarBackground"); }
        }

        internal static System.Drawing.Bitmap progessBar
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("progessBar"); }
        }
    }
}
