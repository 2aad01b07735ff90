namespace BrareLor
{
    /// <summary>
    /// Strongly typed access to the images of Resource35.resx.
    /// </summary>
    internal class Resource35
    {
        private static global::System.Resources.ResourceManager _ResourceManager = new global::System.Resources.ResourceManager("BrareLor.Resource35", typeof(Resource35).Assembly);

        /// <summary>
        /// Image du bouton d'information (emplacement vide, 16 x 16).
        /// </summary>
        internal static global::System.Drawing.Bitmap form_blue_16
        {
            get { return (global::System.Drawing.Bitmap)_ResourceManager.GetObject("form_blue_16"); }
        }
    }
}
