/*
 * Exercises the training Dataset wrapper under NUnit: each test builds its own Dataset, calls
 * AddFile or SetProperty for a dataset mode, and disposes the instance before the test ends. Init
 * runs before every test and reads the platform's training feature flag; when the feature is
 * absent it ends the test as passed before the body runs. Positive tests depend on the data file
 * at datasetFilePath existing on the device. Negative tests expect an ArgumentException from a
 * null or nonexistent path, or from setting a property on a mode that has no file added.
 */
using System;
using NUnit.Framework;
using static NUnit.Framework.TestContext;
using Tizen.MachineLearning.Train;

namespace Tizen.MachineLearning.Train.Tests
{
    using TUnit = NUnit.Framework.TUnit.LogUtils;

    /// <summary>
    /// Test cases for Tizen.MachineLearning.Train.Dataset class
    /// </summary>
    [TestFixture, Description("Tizen.MachineLearning.Train.Dataset Test")]
    public class DatasetTests
    {
        /// <summary>
        /// Starts false and is overwritten through the out argument in Init before every test, then
        /// read again by Destroy.
        /// </summary>
        private bool _isMachineLearningTrainSupported = false;
        private const string TAG = "Tizen.MachineLearning.Train.Tests";
        /// <summary>
        /// Platform feature key queried in Init; test bodies run only when the lookup reports true.
        /// </summary>
        private const string featureKey = "http://tizen.org/feature/machine_learning.training";

        /// <summary>
        /// ONLY for this TU, /opt/usr/home/owner/share/res/cifar/ folder should exist
        /// And that folder should have trainingSet.dat file
        /// </summary>
        internal const string datasetFilePath = "/opt/usr/home/owner/share/res/cifar/trainingSet.dat";


        /// <summary>
        /// Runs before every test method, so each test re-checks feature support on its own.
        /// </summary>
        [SetUp]
        public void Init()
        {
            TUnit.Write(TUnit.DEBUG, TAG, $"Preconditions for Tizen.MachineLearning.Train TEST");
            // The out argument replaces the flag each time, so no test relies on a result left by
            // an earlier one.
            Tizen.System.Information.TryGetValue(featureKey, out _isMachineLearningTrainSupported);
            if (_isMachineLearningTrainSupported == false)
            {
                TUnit.Write(TUnit.DEBUG, TAG, "MachineLearning Train feature is not supported.");
                // Assert.Pass throws NUnit's success exception, so the test is recorded as passed
                // and its body never runs on devices without the feature.
                Assert.Pass("MachineLearning Train feature is not supported.");
            }
        }

        /// <summary>
        /// Runs after each test; every test disposes its own Dataset, so nothing is released here.
        /// </summary>
        [TearDown]
        public void Destroy()
        {
            TUnit.Write(TUnit.DEBUG, TAG, $"Postconditions for Tizen.MachineLearning.Train TEST");
            if (_isMachineLearningTrainSupported == true)
            {
            }
        }

        /// <summary>
        /// Success to create dataset instance and destory it
        /// Positive test case of Dataset()
        /// </summary>
        [Test, Description("Construct a dataset instance")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.Dataset C")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "CONSTR")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P1")]
        public void Dataset_INIT()
        {
            // Construction, the asserts and Dispose all run inside the try. A failed Assert also
            // lands in the catch, because NUnit reports assertion failures by throwing, and the
            // catch turns it into a failure carrying the full exception text.
            try
            {
                Dataset dataset = new Dataset();
                Assert.IsNotNull(dataset, "Failed to create dataset instance");
                Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
                // Disposed inside the try, so a throw from Dispose is also reported as a failure.
                dataset.Dispose();
            }
            catch (Exception e)
            {
                TUnit.Write(TUnit.DEBUG, TAG, $"Exception occurs");
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Success to add dataset file
        /// Positive test case of Dataset.AddFile()
        /// </summary>
        [Test, Description("Add data file to dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.AddFile M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P1")]
        public void AddFile_NO_Exception()
        {
            // One entry per mode; the loop below adds the same existing file to each, so a single
            // file covers all three modes.
            NNTrainerDatasetMode[] modeArray = {
                NNTrainerDatasetMode.Test,
                NNTrainerDatasetMode.Train,
                NNTrainerDatasetMode.Valid
            };

            // Created outside the try so the catch can still dispose it after a failed AddFile.
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                // The bound 3 matches modeArray's length; adding a mode means changing both.
                for (int i = 0; i < 3; i++)
                {
                    dataset.AddFile(modeArray[i], datasetFilePath);
                }
                dataset.Dispose();
            }
            catch (Exception e)
            {
                TUnit.Write(TUnit.DEBUG, TAG, $"Exception occurs");
                // Disposed before Assert.Fail because Fail throws, and nothing after it in this
                // block runs.
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Wrong file path param
        /// The dataset mode is NNTrainerDatasetMode.Train
        /// Negative test case of AddFile
        /// </summary>
        [Test, Description("Add invalid data file to train dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.AddFile M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void AddFile_CHECK_ArgumentException_with_invalid_data_file_for_train()
        {
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                // The "/invalid" prefix turns the real data file path into one that does not
                // exist, so AddFile is expected to reject it with ArgumentException.
                dataset.AddFile(NNTrainerDatasetMode.Train, "/invalid//opt/usr/home/owner/share/res/cifar/trainingSet.dat");
                // Reached only if AddFile returns normally. The assertion exception thrown here is
                // caught below and, not being an ArgumentException, ends in the failure branch.
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                // Only ArgumentException counts as the expected outcome. Any other type, including
                // NUnit's own exception from the Assert.Fail above, falls through to the failure
                // path.
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    // Disposed before Assert.Pass because Pass throws to end the test, so the
                    // failure lines after this block are skipped on success.
                    dataset.Dispose();
                    Assert.Pass(e.ToString());
                }
                // Reached for every exception type other than ArgumentException.
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Null param
        /// The dataset mode is NNTrainerDatasetMode.Train
        /// Negative test case of AddFile
        /// </summary>
        [Test, Description("Add null param to train dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.AddFile M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void AddFile_CHECK_ArgumentException_with_null_param_for_train()
        {
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                // Null path for the Train mode; the test passes only when AddFile answers it with
                // ArgumentException.
                dataset.AddFile(NNTrainerDatasetMode.Train, null);
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                // Same split as the other negative tests: ArgumentException passes, anything else,
                // including the assertion exception above, fails.
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    dataset.Dispose();
                    // Pass throws, so the dispose must come first or the instance would be left
                    // undisposed.
                    Assert.Pass(e.ToString());
                }
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Wrong file path param
        /// The dataset mode is NNTrainerDatasetMode.Valid
        /// Negative test case of AddFile
        /// </summary>
        [Test, Description("Add invalid data file to valid dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.AddFile M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void AddFile_CHECK_ArgumentException_with_invalid_file_for_valid()
        {
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                // Same nonexistent path as the Train case, now against the Valid mode, to check
                // that each mode validates the path separately.
                dataset.AddFile(NNTrainerDatasetMode.Valid, "/invalid//opt/usr/home/owner/share/res/cifar/trainingSet.dat");
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                // The dataset is disposed on both branches, because each of Pass and Fail ends the
                // test by throwing.
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    dataset.Dispose();
                    Assert.Pass(e.ToString());
                }
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Null param
        /// The dataset mode is NNTrainerDatasetMode.Valid
        /// Negative test case of AddFile
        /// </summary>
        [Test, Description("Add null param to valid dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.AddFile M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void AddFile_CHECK_ArgumentException_with_null_param_for_valid()
        {
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                // Null path for the Valid mode; only an ArgumentException makes this test pass.
                dataset.AddFile(NNTrainerDatasetMode.Valid, null);
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    dataset.Dispose();
                    Assert.Pass(e.ToString());
                }
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Wrong file path param
        /// The dataset mode is NNTrainerDatasetMode.Test
        /// Negative test case of AddFile
        /// </summary>
        [Test, Description("Add invalid data file to test dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.AddFile M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void AddFile_CHECK_ArgumentException_with_invalid_data_for_test()
        {
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                // Nonexistent path against the Test mode, completing the invalid-path check for
                // all three modes.
                dataset.AddFile(NNTrainerDatasetMode.Test, "/invalid//opt/usr/home/owner/share/res/cifar/trainingSet.dat");
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                // An exception of any other type, or no exception at all, leads to the failure
                // branch.
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    dataset.Dispose();
                    Assert.Pass(e.ToString());
                }
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Null param
        /// The dataset mode is NNTrainerDatasetMode.Test
        /// Negative test case of AddFile
        /// </summary>
        [Test, Description("Add null param to test dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.AddFile M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void AddFile_CHECK_ArgumentException_with_null_param_for_test()
        {
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                // Null path for the Test mode, completing the null check for all three modes.
                dataset.AddFile(NNTrainerDatasetMode.Test, null);
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    dataset.Dispose();
                    Assert.Pass(e.ToString());
                }
                // Disposal here covers the case where AddFile returned and the Assert.Fail above
                // threw instead.
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Set property for dataset mode
        /// Positive test case of Dataset.SetProperty()
        /// </summary>
        [Test, Description("Set property for dataset mode")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.SetProperty M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P1")]
        public void SetProperty_NO_Exception_for_dataset_mode()
        {
            // The dataset is created before the try so both the success path and the catch can
            // dispose it.
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            // The Train file is added first because SetProperty on a mode is expected to succeed
            // only once that mode has a file. This call sits outside the try, so a throw here is
            // reported by NUnit directly rather than through the catch below.
            dataset.AddFile(NNTrainerDatasetMode.Train, datasetFilePath);

            try
            {
                // Properties are passed as key=value strings; a single entry is enough to exercise
                // the call.
                string[] properties = new string[] { "buffer_size=1"};

                // The mode must match the one that received the file above; the negative test
                // further down changes only this mode and expects an exception.
                dataset.SetProperty(NNTrainerDatasetMode.Train, properties);
                dataset.Dispose();
            }
            catch (Exception e)
            {
                TUnit.Write(TUnit.DEBUG, TAG, $"Exception occurs");
                // Disposed before Fail because Fail throws and ends the test.
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Without adding train dataset file
        /// Negative test case of SetProperty()
        /// </summary>
        [Test, Description("Set property for mode without adding dataset file")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.SetProperty M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void SetProperty_CHECK_ArgumentException_without_adding_dataset_file()
        {
            // No AddFile follows, so the Train mode never gets a data file.
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            try
            {
                string[] properties = new string[] { "buffer_size=1"};

                // With no file added for Train, this call is expected to throw ArgumentException
                // rather than return.
                dataset.SetProperty(NNTrainerDatasetMode.Train, properties);
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                // Only ArgumentException passes; NUnit's exception from the Assert.Fail above
                // lands here too and ends in the failure branch.
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    dataset.Dispose();
                    Assert.Pass(e.ToString());
                }
                // Reached for any non-ArgumentException, after the dispose that the success branch
                // skips.
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }

        /// <summary>
        /// Wrong dataset type param
        /// Negative test case of SetProperty()
        /// </summary>
        [Test, Description("Set property for mode with wrong dataset")]
        [Property("SPEC", "Tizen.MachineLearning.Train.Dataset.SetProperty M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jordan Lee, jordan.lee@corp.example")]
        [Category("P2")]
        public void SetProperty_CHECK_ArgumentException_with_wrong_dataset()
        {
            Dataset dataset = new Dataset();
            Assert.IsNotNull(dataset, "Failed to create dataset instance");
            Assert.IsInstanceOf<Dataset>(dataset, "Should return dataset instance");
            // Only the Train mode gets a file; the property below targets Valid, which has none.
            dataset.AddFile(NNTrainerDatasetMode.Train, datasetFilePath);
            try
            {
                string[] properties = new string[] { "buffer_size=1"};

                // The mode differs from the one holding the added file, so ArgumentException is
                // expected, as in the no-file case.
                dataset.SetProperty(NNTrainerDatasetMode.Valid, properties);
                Assert.Fail("Should throw an exception");
            }
            catch (Exception e)
            {
                // Same outcome check as the other negative tests: the expected exception type
                // passes after disposal.
                if (e is ArgumentException)
                {
                    TUnit.Write(TUnit.DEBUG, TAG, $"ArgumentException occurs");
                    dataset.Dispose();
                    Assert.Pass(e.ToString());
                }
                // The dataset is disposed on this path as well, since Fail throws and ends the
                // test.
                dataset.Dispose();
                Assert.Fail(e.ToString());
            }
        }
    }
}
