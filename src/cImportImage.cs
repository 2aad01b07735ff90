/*
 * Copies an image file that the user picked into cParameters.pDossierImages. Before it replaces a
 * different file of the same name, it asks the user first. It returns true and gives the
 * destination path on success; a cancel, a missing file or an unreadable image leaves validFile
 * empty and returns false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace BrareLor
{
    public sealed class cImportImage
    {
        public static bool mImportImage(string selectedFile ,out string validFile)
        {
            validFile = "";
            if (File.Exists(selectedFile))
            {
                string fileName = Path.GetFileName(selectedFile);
                string targetFile = Path.Combine(cParameters.pDossierImages, fileName);
                // Paths are compared without regard to case, so a file picked from the image
                // folder itself causes no prompt and no copy.
                if (File.Exists(targetFile) && selectedFile.ToUpper() != targetFile.ToUpper())
                {
                    DialogResult dr = MessageBox.Show("Voulez-vous remplacer l'image existante ?", cVersion._ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dr != DialogResult.OK) return false;
                }

                try
                {
                    // Opening the file as a Bitmap confirms that it is a readable image before
                    // anything is copied; a failure shows the error and leaves validFile empty.
                    Bitmap tmp = new Bitmap(selectedFile);
                    tmp.Dispose();
                    if (selectedFile.ToUpper() != targetFile.ToUpper()) File.Copy(selectedFile, targetFile, true);
                    validFile = targetFile;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Fichier '" + selectedFile + "' non trouvé.");
            }
            return validFile != "";
        }
    }
}
