using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The main window opens each map or task as a shell tab the way MainForm.OpenMap does
    /// (tab inserted at index 1, its panel added to the shell, then selected), and its panels
    /// close through a button bound to a Command.
    /// </summary>
    public class MetroShellTests
    {
        [Fact]
        public void TheSelectedTabShowsItsPanelAndAButtonRunsItsCommand()
        {
            using (var form = new MetroAppForm())
            {
                var shell = new MetroShell { Dock = DockStyle.Fill };
                form.Controls.Add(shell);
                shell.Items.Add(new MetroAppButton());
                MetroTabItem first = OpenTab(shell);
                MetroTabItem second = OpenTab(shell);
                form.Show();

                Assert.Same(second, shell.Items[1]);
                Assert.True(second.Panel.Visible);
                Assert.False(first.Panel.Visible);

                first.PerformClick();
                Assert.Same(first, shell.SelectedTab);
                Assert.True(first.Panel.Visible);
                Assert.False(second.Panel.Visible);

                var cancel = new Command(new Container());
                object source = null;
                cancel.Executed += (s, e) => source = s;
                var button = new ButtonX { Command = cancel };
                first.Panel.Controls.Add(button);
                button.PerformClick();
                Assert.Same(button, source);
            }
        }

        private static MetroTabItem OpenTab(MetroShell shell)
        {
            var tab = new MetroTabItem();
            var panel = new MetroTabPanel { Dock = DockStyle.Fill };
            tab.Panel = panel;
            shell.Items.Add(tab, 1);
            shell.Controls.Add(panel);
            shell.SelectedTab = tab;
            return tab;
        }
    }
}
