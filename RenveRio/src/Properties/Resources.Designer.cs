namespace RenveRio.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("RenveRio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap pbar5
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pbar5"))); }
        }

        internal static global::System.Drawing.Bitmap fb11
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("fb11"))); }
        }
    }
}
