/*
 * Holds one configuration's settings as public fields, and keeps a process-wide cache of loaded
 * configurations keyed by path. The cache is a concurrent dictionary, so lookups and adds from
 * several threads need no extra locking.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace VelsaLin
{
    public class ConfigData
    {
        public int interface_comboBox_SelectedIndex = 0;

        public decimal buttonsPollingRate_numericUpDown_Value;
        public decimal axesPollingRate_numericUpDown_Value;

        public decimal axisThresholdFrom_Value;
        public decimal axisThresholdTo_Value;

        public decimal sensitivity1AxisX_Value;
        public decimal sensitivity1AxisY_Value;
        public decimal sensitivity2AxisX_Value;
        public decimal sensitivity2AxisY_Value;

        public bool sound_checkBox_Checked;
        public string deviceInfoFromFile = "";

        public bool keyboardInput_extEnter = false;

        public List<dataGridView1_Item> gridItems = new List<dataGridView1_Item>();
    }

    public static class ConfigsCache
    {
        /// <summary>
        /// Keyed by the path string exactly as given, so two spellings of one file are two separate
        /// entries.
        /// </summary>
        private static ConcurrentDictionary<string, ConfigData> configs
            = new ConcurrentDictionary<string, ConfigData >();

        public static bool getConfig(string path, out ConfigData data)
        {
            return configs.TryGetValue(path, out data);
        }

        public static void addConfig(ConfigData data, string path)
        {
            // TryAdd keeps an existing entry for the same path and ignores the new data; its
            // result is discarded.
            configs.TryAdd(path, data);
        }

        public static void clear()
        {
            configs.Clear();
        }
    }
}
