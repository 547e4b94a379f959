using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Tests.Helpers
{
    /// <summary>
    /// Runs a form in its own message loop, as a program does, and plays the steps one timer tick
    /// each. Keys are real X keyboard events from xdotool, typed at the active window; test.sh runs
    /// a window manager on the Xvfb display, which SendKeys in the controls also needs. A step
    /// waits for the keys before it to be typed. A failing step ends the run and is thrown.
    /// </summary>
    public static class Ui
    {
        private static Process _pTyping;

        public static void Run(Form pForm, params IEnumerable<Action>[] apSteps)
        {
            List<Action> pSteps = apSteps.SelectMany(pStep => pStep).ToList();
            Timer pTimer = new Timer { Interval = 50 };
            Exception pFailure = null;
            int nStep = 0;

            pForm.Text = Guid.NewGuid().ToString();
            pSteps.Insert(0, () => Xdotool("search --sync --name " + pForm.Text + " windowactivate --sync").WaitForExit(10000));
            pTimer.Tick += (pSender, pEventArgs) =>
            {
                if (_pTyping != null && !_pTyping.HasExited)
                {
                    return;
                }

                if (nStep < pSteps.Count && pFailure == null)
                {
                    try
                    {
                        pSteps[nStep++]();
                    }
                    catch (Exception pException)
                    {
                        pFailure = pException;
                    }
                    return;
                }

                pTimer.Stop();
                pForm.Close();
            };

            pForm.Shown += (pSender, pEventArgs) => pTimer.Start();
            Application.Run(pForm);
            pTimer.Dispose();

            if (pFailure != null)
            {
                ExceptionDispatchInfo.Capture(pFailure).Throw();
            }
        }

        public static IEnumerable<Action> Step(Action pStep)
        {
            return new[] { pStep };
        }

        /// <summary>
        /// Types the text, a key at a time.
        /// </summary>
        public static IEnumerable<Action> Type(string strText)
        {
            return Step(() => _pTyping = Xdotool("type --delay 60 -- '" + strText + "'"));
        }

        /// <summary>
        /// Presses the keys (X key names: Return, Escape, Tab, BackSpace, Up, Down, alt+Down...).
        /// </summary>
        public static IEnumerable<Action> Press(params string[] astrKeys)
        {
            return Step(() => _pTyping = Xdotool("key --delay 60 " + string.Join(" ", astrKeys)));
        }

        /// <summary>
        /// Clicks the left button at a point of the control.
        /// </summary>
        public static IEnumerable<Action> Click(Control pControl, Func<Point> pPoint)
        {
            return Step(() =>
            {
                Point pScreen = pControl.PointToScreen(pPoint());
                _pTyping = Xdotool(string.Format("mousemove {0} {1} click 1", pScreen.X, pScreen.Y));
            });
        }

        /// <summary>
        /// Drags with the left button from one point of the control to another.
        /// </summary>
        public static IEnumerable<Action> Drag(Control pControl, Func<Point> pFrom, Func<Point> pTo)
        {
            return Step(() =>
            {
                Point pStart = pControl.PointToScreen(pFrom());
                Point pEnd = pControl.PointToScreen(pTo());
                _pTyping = Xdotool(string.Format("mousemove {0} {1} mousedown 1 sleep 0.1 mousemove {2} {3} sleep 0.1 mousemove {4} {5} sleep 0.1 mouseup 1", pStart.X, pStart.Y, (pStart.X + pEnd.X) / 2, (pStart.Y + pEnd.Y) / 2, pEnd.X, pEnd.Y));
            });
        }

        private static Process Xdotool(string strArguments)
        {
            return Process.Start(new ProcessStartInfo("sh", "-c \"xdotool " + strArguments + "\"") { UseShellExecute = false });
        }

        /// <summary>
        /// A form holding the controls one under another, the first one focused.
        /// </summary>
        public static Form Host(params Control[] apControls)
        {
            Form pForm = new Form { Width = 400, Height = 300 };
            FlowLayoutPanel pPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };

            pPanel.Controls.AddRange(apControls);
            pForm.Controls.Add(pPanel);
            pForm.Shown += (pSender, pEventArgs) => apControls[0].Focus();

            return pForm;
        }
    }
}
