using System.Collections.Generic;
using BelriBex.Shared.Configuration;

namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// One setting row of the practice program.
    /// </summary>
    public class PracticeSetting
    {
        public int? SettingID { get; set; }

        public int? Context { get; set; }

        public int? SubValue { get; set; }

        public int? Type { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// The practice program's settings for EDI. RefreshValues publishes them into the
    /// configuration they were read for, as type "PracticeSettings" keyed by setting id.
    /// </summary>
    public class PracticeSettings
    {
        private BelriBexConfiguration _configuration;
        private List<PracticeSetting> _settings = new List<PracticeSetting>();

        public PracticeSettings(BelriBexConfiguration belriBexConfiguration)
        {
            _configuration = belriBexConfiguration;
        }

        public void AddPracticeSetting(PracticeSetting practiceSetting)
        {
            _settings.Add(practiceSetting);
        }

        public void RefreshValues()
        {
            foreach (PracticeSetting setting in _settings)
            {
                _configuration.SetConfigurationValue("PracticeSettings", setting.SettingID.ToString(), setting.Value);
            }
        }
    }
}
