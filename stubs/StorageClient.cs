// Stand-in for the Azure SDK 1.x StorageClient: the account, blob client, container and page blob, handing on
// to the WindowsAzure.Storage package.
using System;

namespace Microsoft.WindowsAzure
{
    public class CloudStorageAccount
    {
        internal Storage.CloudStorageAccount Account;

        /// <summary>
        /// The storage emulator's account.
        /// </summary>
        public static CloudStorageAccount DevelopmentStorageAccount
        {
            get { return new CloudStorageAccount { Account = Storage.CloudStorageAccount.DevelopmentStorageAccount }; }
        }

        public StorageClient.CloudBlobClient CreateCloudBlobClient()
        {
            return new StorageClient.CloudBlobClient { Client = Account.CreateCloudBlobClient() };
        }
    }
}

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudBlobClient
    {
        internal Storage.Blob.CloudBlobClient Client;
    }

    public class CloudBlobContainer
    {
        private readonly Storage.Blob.CloudBlobContainer container;

        public CloudBlobContainer(string containerAddress, CloudBlobClient service)
        {
            container = service.Client.GetContainerReference(containerAddress);
        }

        public bool CreateIfNotExist()
        {
            return container.CreateIfNotExists();
        }

        public CloudPageBlob GetPageBlobReference(string blobAddress)
        {
            return new CloudPageBlob { Blob = container.GetPageBlobReference(blobAddress) };
        }
    }

    public class CloudPageBlob
    {
        internal Storage.Blob.CloudPageBlob Blob;

        public Uri Uri
        {
            get { return Blob.Uri; }
        }

        public bool DeleteIfExists()
        {
            return Blob.DeleteIfExists();
        }
    }
}
