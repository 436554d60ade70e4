// Stand-in for Tizen.MachineLearning.Train.Dataset: keeps, per mode, the data file added (which must exist) and its key=value properties.
using System;
using System.Collections.Generic;
using System.IO;

namespace Tizen.MachineLearning.Train
{
    public enum NNTrainerDatasetMode
    {
        Train,
        Valid,
        Test,
    }

    public class Dataset : IDisposable
    {
        private readonly Dictionary<NNTrainerDatasetMode, List<string>> _files = new Dictionary<NNTrainerDatasetMode, List<string>>();
        private readonly Dictionary<NNTrainerDatasetMode, Dictionary<string, string>> _properties = new Dictionary<NNTrainerDatasetMode, Dictionary<string, string>>();

        public void AddFile(NNTrainerDatasetMode mode, string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                throw new ArgumentException("no data file at " + filePath);
            if (!_files.TryGetValue(mode, out List<string> files))
                _files[mode] = files = new List<string>();
            files.Add(filePath);
        }

        public void SetProperty(NNTrainerDatasetMode mode, params string[] properties)
        {
            if (!_files.ContainsKey(mode))
                throw new ArgumentException("no data file added for " + mode);
            var parsed = new Dictionary<string, string>();
            foreach (string property in properties ?? throw new ArgumentException("no properties"))
            {
                int eq = property?.IndexOf('=') ?? -1;
                if (eq <= 0 || eq == property.Length - 1)
                    throw new ArgumentException("malformed property: " + property);
                parsed[property.Substring(0, eq).Trim()] = property.Substring(eq + 1).Trim();
            }
            if (!_properties.TryGetValue(mode, out Dictionary<string, string> kept))
                _properties[mode] = kept = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> property in parsed)
                kept[property.Key] = property.Value;
        }

        public void Dispose()
        {
            _files.Clear();
            _properties.Clear();
        }
    }
}
