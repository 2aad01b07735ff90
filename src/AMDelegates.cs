/*
 * Declares a delegate with no return value that receives a sender object and a file name string.
 */
using System.Windows.Forms;

namespace BrareLor
{
    public delegate void DeAfficherInfoObjet(object sender, string nomFichier);
}
