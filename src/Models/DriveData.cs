/*
 * Carries a drive's local path, one folder name, and two file names with their text to a view.
 */
using System.Web;


namespace CloudDriveWeb.Models
{
    public class DriveData
    {
        public string LocalDrivePath { get; set; }
        public string FolderName { get; set; }
        public string File1Name { get; set; }
        public string File1Content { get; set; }
        public string File2Name { get; set; }
        public string File2Content { get; set; }
    }
}
