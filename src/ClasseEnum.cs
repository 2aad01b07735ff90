/*
 * Defines two enumerations, TypeVisee and TypeControleSaisie.
 */
namespace BrareLor
{
    //-------------------------------------
    public enum TypeVisee
    {
        /// <summary>
        /// No explicit values are set, so Camera is 0 and Oculaire is 1.
        /// </summary>
        Camera
        , Oculaire
    }
    //-------------------------------------
    public enum TypeControleSaisie
    {
        Fiche
        , Liste
    }
}
