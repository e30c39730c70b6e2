/*
 * Lets the user pick a connection profile, made of a user id and three port numbers, from a
 * drop-down. The drop-down is filled from a text file in the user's profile folder and refreshed
 * by a timer. The constructor runs one refresh directly, and that refresh's finally block starts
 * the timer. Each later tick rereads the file and rebuilds the list only when the set of user ids
 * has changed, keeping the previous choice by name. The public properties and
 * ValidateLoginParameters read the current selection through GC_CurrentComboSelection, which
 * marshals to the UI thread. SetLoginInfo replaces the list with one profile parsed from a string,
 * hides the drop-down and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using zalneBex;
using Trading.Helpers;

namespace Evdalor.Controls
{
    public partial class CtlLogin : LoginControl
    {
        public CtlLogin()
        {
            InitializeComponent();
            // The field holds the full path of a file, not a folder; the tick handler reads it on
            // every refresh.
            this.m_accoutInfoDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                                                       ".FusionCharting",
                                                       "Connections",
                                                       "SelectedConnection.txt");
            // Enter and Escape in the drop-down act as continue and cancel, handled in OnKeyDown.
            this.m_connectionsComboBox.KeyDown += OnKeyDown;

            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            if (colorParameters.CanvasColor.Luminance() > 127)
                this.m_bannerLabelX.Text = string.Format("{0}{1}", "Dark", global::Evdalor.Resources.Evdalor.GetMessage46());
            else
                this.m_bannerLabelX.Text = string.Format("{0}{1}", "Dark", global::Evdalor.Resources.Evdalor.GetMessage46());

            // Fills the list at once rather than after one 10-second interval; the handler's
            // finally block then enables the timer, so discovery starts here.
            m_connectionsTimerDiscoveryConnectionsTimer_Tick(null, EventArgs.Empty);
        }

        public override bool ValidateLoginParameters()
        {
            // True only when the selected item is a ConnectionProfile; an empty list or no
            // selection fails validation.
            return GC_CurrentComboSelection() != null;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                 RaiseOnContinue();
            else if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
        }

        public string UserID
        {
            get
            {
                // Returns an empty string, not null, when nothing is selected.
                if(GC_CurrentComboSelection() is ConnectionProfile profile)
                    return profile.UserID2;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Each port property returns 0 when no profile is selected; 0 is also what a profile holds
        /// when its field was empty or not a number.
        /// </summary>
        public int DatafeedPort { get
            {
                if(GC_CurrentComboSelection() is ConnectionProfile profile)
                    return profile.DatafeedPort2;

                return 0;
            } }
        public int TradingPort { get
            {
                if(GC_CurrentComboSelection() is ConnectionProfile profile)
                    return profile.TradingPort2;

                return 0;
            } }
        public int HistoryPort { get
            {
                if(GC_CurrentComboSelection() is ConnectionProfile profile)
                    return profile.HistoryPort2;

                return 0;
            } }

        private void m_connectionsTimerDiscoveryConnectionsTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is paused while the file is read so ticks cannot overlap; the finally
                // block turns it back on after every path, including the early return and an
                // exception.
                this.m_connectionsTimerDiscovery.Enabled = false;

                // When MarketDataFeed.IsControlAvailable returns false for the drop-down, the
                // refresh is skipped, but the timer is still re-enabled.
                if (!MarketDataFeed.IsControlAvailable(this.m_connectionsComboBox, 'Ǉ', 'Ǻ'))
                    return;

                // These are the names currently shown, used below to decide whether the list must
                // be rebuilt.
                var existingNames = new List<string>();
                foreach (var item in this.m_connectionsComboBox.Items)
                {
                    if (item is ConnectionProfile)
                        existingNames.Add((item as ConnectionProfile).UserID2);
                }

                // read all profiles from the connections file
                var profiles = new List<ConnectionProfile>();

                if (File.Exists(this.m_accoutInfoDirectory))
                {
                    string[] lines = File.ReadAllLines(this.m_accoutInfoDirectory);
                    if (lines != null && lines.Length != 0)
                    {
                        foreach (var line in lines)
                        {
                            // Each line needs at least four fields: user id, then datafeed,
                            // trading and history port; shorter lines are dropped. For fields
                            // "alice", "5000", "", "x" the ports become 5000, 0 and 0: the empty
                            // field is skipped and the failed TryParse writes 0.
                            var parts = line.Split(TcpConnection.Delimiters, StringSplitOptions.None);
                            if (parts != null && parts.Length > 3)
                            {
                                var profile = new ConnectionProfile { UserID2 = parts[0] };
                                if (!string.IsNullOrEmpty(parts[1]))
                                    int.TryParse(parts[1], out profile.DatafeedPort2);

                                if (!string.IsNullOrEmpty(parts[2]))
                                    int.TryParse(parts[2], out profile.TradingPort2);
                                if (!string.IsNullOrEmpty(parts[3]))
                                    int.TryParse(parts[3], out profile.HistoryPort2);

                                profiles.Add(profile);
                            }
                        }
                    }
                }

                // Sorting by user id keeps the drop-down order stable between refreshes.
                profiles = profiles.OrderBy(p => p.UserID2).ToList();
                var newNames = profiles.Select(p => p.UserID2).ToList();

                // The name sets are compared in both directions, so only added or removed user ids
                // trigger a rebuild; a changed port for an existing name, or a repeated name,
                // leaves the list as it is.
                if (newNames.Except(existingNames).Any() ||
                    existingNames.Except(newNames).Any())
                {
                    // The selected name is remembered so the same profile can be reselected after
                    // Clear.
                    string currentString = string.Empty;
                    if (this.m_connectionsComboBox.SelectedItem is ConnectionProfile selectedProfile)
                        currentString = selectedProfile.UserID2;

                    this.m_connectionsComboBox.Items.Clear();
                    // index counts only added items, so it equals the combo position even when
                    // profiles with empty ids are skipped.
                    int index = 0;
                    int selectedIndex = -1;
                    foreach (var profile in profiles)
                    {
                        if (string.IsNullOrEmpty(profile.UserID2))
                            continue;

                        this.m_connectionsComboBox.Items.Add(profile);
                        if (profile.UserID2 == currentString)
                        {
                            selectedIndex = index;
                        }
                        index++;
                    }

                    // If the old name is gone, the first entry is selected; an empty list leaves
                    // nothing selected.
                    if (selectedIndex >= 0)
                        this.m_connectionsComboBox.SelectedIndex = selectedIndex;
                    else
                    {
                        if (m_connectionsComboBox.Items.Count > 0)
                            this.m_connectionsComboBox.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown; the finally block still restarts the
                // timer.
                Logger.DFEvdalor.Error(ex);
            }
            finally
            {
                m_connectionsTimerDiscovery.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the selected profile or null. Off the UI thread it invokes itself synchronously
        /// on the UI thread, where InvokeRequired is false and SelectedItem is read; the captured
        /// local carries the result back.
        /// </summary>
        ConnectionProfile GC_CurrentComboSelection()
        {
            ConnectionProfile profile = null;
            MethodInvoker invoker = delegate
      {
          profile = GC_CurrentComboSelection();
      };

            if (InvokeRequired)
            {
                Invoke(invoker);
                return profile;
            }

            return m_connectionsComboBox.SelectedItem as ConnectionProfile;
        }

        public void SetLoginInfo(string accountInfo)
        {
            // Empty input leaves the control unchanged.
            if (string.IsNullOrEmpty(accountInfo))
                return;

            // If either helper check returns true, the call does nothing.
            if (MarketDataFeed.IsControlAvailable(this, 'ŀ', 'ž'))
                return;

            if (QuoteSnapshot.IsControlActive(this, 'ŏ', 'Ġ'))
                return;

            // Reruns the whole call on the UI thread, so the two checks above run again there.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { SetLoginInfo(accountInfo); }));
                return;
            }

            // Uses the same field layout as a line of the connections file; with fewer than four
            // fields nothing changes.
            var parts = accountInfo.Split(TcpConnection.Delimiters, StringSplitOptions.None);

            if (parts != null && parts.Length > 3)
            {
                // The list is replaced by this one profile and it is selected, so the properties
                // above report it.
                this.m_connectionsComboBox.Items.Clear();
                var profile = new ConnectionProfile { UserID2 = parts[0] };
                if (!string.IsNullOrEmpty(parts[1]))
                    int.TryParse(parts[1], out profile.DatafeedPort2);
                if (!string.IsNullOrEmpty(parts[2]))
                    int.TryParse(parts[2], out profile.TradingPort2);
                if (!string.IsNullOrEmpty(parts[3]))
                    int.TryParse(parts[3], out profile.HistoryPort2);

                this.m_connectionsComboBox.Items.Add(profile);
                this.m_connectionsComboBox.SelectedIndex = 0;

                // hidden combobox
                this.m_connectionsComboBox.Visible = false;
                this.m_evdalorLogoLabel.Visible = false;

                // Stopping the timer keeps the next refresh from replacing this profile with the
                // file's list.
                if (this.m_connectionsTimerDiscovery != null)
                    this.m_connectionsTimerDiscovery.Enabled = false;
            }
        }
    }
}
