// Stand-in for the Azure SDK 1.x CloudDrive, a driver that mounts a page blob's VHD as a disk: here a mounted
// drive is a local folder named for its blob, under the temp folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.WindowsAzure.StorageClient
{
    public enum DriveMountOptions
    {
        None
    }

    public class CloudDrive
    {
        /// <summary>
        /// The process's mounted drives: each local path, with its blob's address.
        /// </summary>
        private static readonly Dictionary<string, Uri> mountedDrives = new Dictionary<string, Uri>();

        private readonly Storage.Blob.CloudPageBlob blob;
        private readonly string folder;

        internal CloudDrive(Storage.Blob.CloudPageBlob blob)
        {
            this.blob = blob;
            folder = Path.Combine(Path.GetTempPath(), blob.Uri.AbsolutePath.Trim('/').Replace('/', '_'));
        }

        /// <summary>
        /// The drive's folder while it is mounted, else null.
        /// </summary>
        public string LocalPath
        {
            get { return mountedDrives.ContainsKey(folder) ? folder : null; }
        }

        public static IDictionary<string, Uri> GetMountedDrives()
        {
            return new Dictionary<string, Uri>(mountedDrives);
        }

        /// <summary>
        /// Makes the drive's page blob when there is none; the folder is made at mount.
        /// </summary>
        public void CreateIfNotExist(int sizeInMB)
        {
            if (!blob.Exists())
            {
                blob.Create(sizeInMB * 1024L * 1024L);
            }
        }

        public string Mount(int cacheSize, DriveMountOptions options)
        {
            Directory.CreateDirectory(folder);
            mountedDrives[folder] = blob.Uri;
            return folder;
        }

        public void Unmount()
        {
            mountedDrives.Remove(folder);
        }
    }

    public static class CloudDriveExtensionMethods
    {
        /// <summary>
        /// The blob's address may be absolute, or relative to the account's blob endpoint.
        /// </summary>
        public static CloudDrive CreateCloudDrive(this CloudStorageAccount account, string blobUri)
        {
            return new CloudDrive(new Storage.Blob.CloudPageBlob(new Uri(account.Account.BlobEndpoint, blobUri), account.Account.Credentials));
        }
    }
}
