using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

namespace beeUI.Planning
{
    /// <summary>
    /// One row of the monthly planner: the weeks of the month, the days of the week and the time
    /// of one PlanningMonthlySettingsItem; LoadData fills the controls and SetData writes them back.
    /// </summary>
    public class CtlPlannerMonthlyItem : UserControl
    {
        private PlanningMonthlySettingsItem settings;
        private readonly Dictionary<PlanningWeeksSelection, CheckBoxX> weekBoxes = new Dictionary<PlanningWeeksSelection, CheckBoxX>();
        private readonly Dictionary<DayOfWeek, CheckBoxX> dayBoxes = new Dictionary<DayOfWeek, CheckBoxX>();
        private readonly DateTimeInput timeInput = new DateTimeInput { Format = DevComponents.Editors.eDateTimePickerFormat.Custom, CustomFormat = "HH:mm", Width = 70 };
        private readonly ButtonX deleteButton = new ButtonX { Text = "X", Width = 26 };

        public event EventHandler OnDelete;

        public PlanningMonthlySettingsItem Settings
        {
            get { return settings; }
            set { settings = value; LoadData(); }
        }

        public CtlPlannerMonthlyItem()
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            foreach (PlanningWeeksSelection week in Enum.GetValues(typeof(PlanningWeeksSelection)))
                flow.Controls.Add(weekBoxes[week] = new CheckBoxX { Text = week.ToString(), AutoSize = true });
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                flow.Controls.Add(dayBoxes[day] = new CheckBoxX { Text = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(day), AutoSize = true });
            flow.Controls.Add(timeInput);
            flow.Controls.Add(deleteButton);
            deleteButton.Click += (s, e) => OnDelete?.Invoke(this, EventArgs.Empty);
            Controls.Add(flow);
            Height = 30;
        }

        private void LoadData()
        {
            if (settings == null)
                return;
            foreach (var pair in weekBoxes)
                pair.Value.Checked = (settings.Weeks & pair.Key) != 0;
            foreach (var pair in dayBoxes)
                pair.Value.Checked = settings.Days.Contains(pair.Key);
            timeInput.Value = DateTime.Now.Date.Add(settings.Time);
        }

        public void SetData()
        {
            if (settings == null)
                return;
            settings.Weeks = weekBoxes.Where(p => p.Value.Checked).Aggregate((PlanningWeeksSelection)0, (w, p) => w | p.Key);
            settings.Days.Clear();
            settings.Days.AddRange(dayBoxes.Where(p => p.Value.Checked).Select(p => p.Key));
            settings.Time = timeInput.Value.TimeOfDay;
        }
    }
}
