using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;

using CloudDriveWeb.Models;

namespace CloudDriveWeb.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// A new controller is created per request, so this field is never shared between requests.
        /// </summary>
        private DriveData data;
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult GetCloudDriveData()
        {
            // Canot use .GetEmulatedDrives, because neither us nor emulator are started with elevated privileges                        
            Microsoft.WindowsAzure.CloudStorageAccount storageAccount = Microsoft.WindowsAzure.CloudStorageAccount.DevelopmentStorageAccount;
            // Create the drives container (if it doesn't exist) and the drive VHD.

            CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
            // The blob is deleted and recreated on every call, so each request starts with an
            // empty disk.
            CloudBlobContainer drives = new CloudBlobContainer("drives", blobClient);
            drives.CreateIfNotExist();

            // Create a new drive VHD in the drives container.
            CloudPageBlob driveBlob = drives.GetPageBlobReference("TestDrive.vhd");

            // Delete any drive that conflicts with a new drive that will be created.
            driveBlob.DeleteIfExists();

            // Unmount any mounted drives
            foreach (KeyValuePair<string, Uri> mountedDrive in CloudDrive.GetMountedDrives())
            {
                // Create the drive using the account for the blob or directly from a constructor
                CloudDrive drive = storageAccount.CreateCloudDrive(mountedDrive.Value.PathAndQuery);
                // Unmount
                drive.Unmount();
            }

            // Build a file system in the new VHD.
            //  (1) Create the drive in the cloud which produces a VHD file
            //  (2) Mount the cloud drive as a locally running file system
            //  (3) Write something to the drive that implies the underlying file system was exposed

            //  Create a CloudDrive using the blob URI
            CloudDrive drive1 = storageAccount.CreateCloudDrive(driveBlob.Uri.AbsoluteUri);
            drive1.CreateIfNotExist(25); //MB

            // The returned drive root is the base for every path below.
            string driveLetter = drive1.Mount(0, DriveMountOptions.None);

            // Create a directory drive with sub-structure
            Directory.CreateDirectory(Path.Combine(driveLetter, "Data"));

            // Create file1
            FileStream file1 = System.IO.File.Create(Path.Combine(driveLetter, "Data", "First.txt"));
            // File.Create leaves the file open; it must be closed before WriteAllText reopens the
            // same path.
            file1.Close();
            file1.Dispose();
            // Write to file1
            System.IO.File.WriteAllText(Path.Combine(driveLetter, "Data", "First.txt"), "First File Data");

            // Create file2
            FileStream file2 = System.IO.File.Create(Path.Combine(driveLetter, "Data", "Second.txt"));
            file2.Close();
            file2.Dispose();
            // Write to file2
            System.IO.File.WriteAllText(Path.Combine(driveLetter, "Data", "Second.txt"), "Second File Data");

            data = new DriveData();

            // Fill the model and send back
            data.LocalDrivePath = drive1.LocalPath;
            string driveFolder = drive1.LocalPath;
            // If the folder is missing, the name and content fields stay null in the view.
            if (Directory.Exists(driveFolder))
            {
                // Return first folder
                string folder = Directory.GetDirectories(driveFolder).First();
                // First() throws InvalidOperationException if the drive has no folder.
                data.FolderName = folder;
                // Folder has 2 files
                string[] files = Directory.GetFiles(folder);
                // Needs at least two files; files[1] throws IndexOutOfRangeException otherwise.
                data.File1Name = files[0];
                data.File1Content = System.IO.File.ReadAllText(files[0]);
                data.File2Name = files[1];
                data.File2Content = System.IO.File.ReadAllText(files[1]);
            }
            // Unmount only after all reads, since they go through the mounted path.
            drive1.Unmount();

            return View(data);
        }
    }
}
