using System.IO;
using NUnit.Framework;

namespace Tizen.MachineLearning.Train.Tests
{
    // 009's data file, which the suite expects on the device: one blank CIFAR record (3072 inputs and 10 labels, float32).
    [SetUpFixture]
    public class DatasetFile
    {
        [OneTimeSetUp]
        public void Write()
        {
            // The directory may not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(DatasetTests.datasetFilePath));
            // (3072 + 10) * 4 = 12328 bytes, all zero.
            File.WriteAllBytes(DatasetTests.datasetFilePath, new byte[(3072 + 10) * 4]);
        }
    }
}
