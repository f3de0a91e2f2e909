/*
 * Runs the home controller's drive action against the storage emulator and checks what it leaves
 * behind. The test checks four things: the view model names a folder called Data holding First.txt
 * and Second.txt with known text, no drive is still mounted, and the drives container holds a 25
 * MB TestDrive.vhd page blob. The mount table is static and process-wide, so the drive the test
 * mounts beforehand shares that table with the action's drives.
 */
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using CloudDriveWeb.Controllers;
using CloudDriveWeb.Models;
using Xunit;
using Storage = Microsoft.WindowsAzure.Storage;

namespace CloudDriveWeb.Tests
{
    /// <summary>
    /// Needs the storage emulator.
    /// </summary>
    public class HomeControllerTests
    {
        [Fact]
        public void GetCloudDriveDataReadsBackTheDriveAndUnmountsAll()
        {
            CloudStorageAccount account = CloudStorageAccount.DevelopmentStorageAccount;
            CloudBlobContainer drives = new CloudBlobContainer("drives", account.CreateCloudBlobClient());
            // A drive left mounted, for the action's unmount loop.
            account.CreateCloudDrive(drives.GetPageBlobReference("Left.vhd").Uri.AbsoluteUri).Mount(0, DriveMountOptions.None);

            DriveData data = (DriveData)((ViewResult)new HomeController().GetCloudDriveData()).Model;

            Assert.Equal("Data", Path.GetFileName(data.FolderName));
            // Keying by file name lets the test pass whichever of File1 or File2 holds each file.
            Dictionary<string, string> files = new Dictionary<string, string>
            {
                { Path.GetFileName(data.File1Name), data.File1Content },
                { Path.GetFileName(data.File2Name), data.File2Content }
            };
            Assert.Equal("First File Data", files["First.txt"]);
            Assert.Equal("Second File Data", files["Second.txt"]);
            Assert.Empty(CloudDrive.GetMountedDrives());
            // The blob is read through the storage package directly because the wrapping
            // CloudPageBlob exposes no properties.
            Storage.Blob.CloudPageBlob blob = Storage.CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient()
               .GetContainerReference("drives").GetPageBlobReference("TestDrive.vhd");
            // Properties.Length is filled in only after FetchAttributes.
            blob.FetchAttributes();
            // 26214400 is 25 × 1024 × 1024 bytes, so the drive was made with a size of 25 MB.
            Assert.Equal(26214400, blob.Properties.Length);
        }
    }
}
