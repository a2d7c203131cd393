/*
 * Polls game controllers through the native FTgp.dll into twelve slots and exposes their buttons,
 * axes, hat directions and accumulated wheel angles by text labels such as "0.5", "1.XR" or
 * "2.Wheel.X.Y". Update runs init, which allocates the per-slot arrays and calls
 * connectControllers to map each native device index to a lasting slot, and then starts a
 * BackgroundWorker that ticks updateRate times a second. Each tick holds syncRoot, calls _f2e18_
 * and, depending on Mode, tries to learn one moved axis, one pressed button, either of those, or a
 * pair of axes forming a wheel. When it finds one it publishes LearnedLabel and switches Mode to
 * Learned. GetValue parses a label once, caches a delegate for it in labelDic, and on later calls
 * reads the current slot data through that cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace GalriVia
{
    public partial class FDPcontrollerLib
    {

        #region Fields

        /// <summary>
        /// Sets the length of every per-slot array that init(IntPtr) allocates and the capacity
        /// passed to getControllersData. getWheel and Vibrate reject slot numbers outside 0 to
        /// MAX_CONTROLLERS - 1, and the other readers fail on them through a caught exception.
        /// </summary>
        private static int MAX_CONTROLLERS = 12;

        #region DllImports

        /// <summary>
        /// Native call that fills a buffer of _s35_ records. count goes in as the buffer capacity
        /// and comes back as the number of devices reported, and the managed size of _s35_ is
        /// passed with it. connectControllers treats a return of 0 as success.
        /// </summary>
        [DllImport("FTgp.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int getControllersData(out _s35_* data, ref int count, IntPtr wndHnd, int cDataSize);
        

        [DllImport("FTgp.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int updateControllersData();
        

        /// <summary>
        /// Takes a native device index, not a slot number. Vibrate translates a slot to that index
        /// through controllerSlots and treats a return of 0 as success.
        /// </summary>
        [DllImport("FTgp.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int setVibration(int controllerIndex, int forceLeft, int forceRight);

        /// <summary>
        /// Called only by Dispose, and only once init has completed successfully.
        /// </summary>
        [DllImport("FTgp.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void deleteDirectInput();
        #endregion

        /// <summary>
        /// Current snapshot per slot. valid is -1 for a slot that has never held a device and 0 for
        /// one whose device was missing from the last connectControllers; in other slots it comes
        /// from the native record. Every reader except getControllerInfo and the getX family
        /// accepts only valid == 1.
        /// </summary>
        static _s35_[] controllers = null;
        /// <summary>
        /// Snapshot of each slot from the previous tick, compared with controllers by getAxisDelta
        /// and by the newly-pressed and released button helpers. connectControllers sets valid to
        /// -1 in every entry.
        /// </summary>
        static _s35_[] previousControllers = null;
        /// <summary>
        /// Indexed by native device index and holding the slot that device occupies, or -1. Vibrate
        /// searches it in reverse to find the native index of a slot.
        /// </summary>
        static int[] controllerSlots = null;
        /// <summary>
        /// Last forces sent, per native index. Both start at 0, and Vibrate compares new forces
        /// with them to skip unchanged calls.
        /// </summary>
        static int[] lastForceLeft, lastForceRight;
        /// <summary>
        /// Number of records reported by the native side on the last connection; Update returns it.
        /// </summary>
        static int controllerCount;
        #region members

        /// <summary>
        /// Buffer pointer returned by getControllersData. connectControllers copies each record out
        /// of it by value into controllers.
        /// </summary>
        unsafe static _s35_* dataCPP;
        static IntPtr windowHandle;
        /// <summary>
        /// Parses labels. XR, YR and ZR come before X, Y and Z, so "3.XR" captures the axis XR
        /// rather than stopping at X. "0.Wheel.X.Y" fills axis1 and axis2, and "1.130" fills
        /// buttonNumber. The pattern is not anchored, so it also matches a label that sits inside
        /// longer text. The axis names here must equal the JoystickAxis names that getLabel writes
        /// and Enum.Parse reads back.
        /// </summary>
        static System.Text.RegularExpressions.Regex labelRegex =
            new System.Text.RegularExpressions.Regex(@"(?<controllerNumber>\d{1,2})\.((?<buttonNumber>\d{1,3})|(?<axis>XR|YR|ZR|X|Y|Z)|Wheel\.(?<axis1>XR|YR|ZR|X|Y|Z)\.(?<axis2>XR|YR|ZR|X|Y|Z))");

        /// <summary>
        /// Divides raw axis fields into the doubles used everywhere else. A raw 7500 becomes 0.75,
        /// which does not pass learnAxis's strict 0.75 test against a zero baseline, while 7501
        /// does.
        /// </summary>
        static double axisScale = 10000.0;
        /// <summary>
        /// getWheel keeps the stored angle while both axis values lie strictly inside plus or minus
        /// 0.3, so small readings near the centre do not move the wheel.
        /// </summary>
        static double wheelDeadZone = 0.3;
        /// <summary>
        /// How far an axis must move from its baseline to count as moved. learnAxis sets it to 0.75
        /// and learnWheel sets it to 0.5 on every call. learnAxisOrButton uses whatever value is
        /// current, which is 0.3 until one of those two has run.
        /// </summary>
        static double learnThreshold = 0.3;
        /// <summary>
        /// Per-slot baselines for X, Y and Z. The learn methods measure movement from these values,
        /// and init sets them to 0.0.
        /// </summary>
        static double[] sXa;
        static double[] sYa;
        static double[] sZa;

        /// <summary>
        /// Per-slot baselines for the three rotation axes, used the same way as sXa, sYa and sZa.
        /// </summary>
        static double[] sXr;
        static double[] sYr;
        static double[] sZr;

        /// <summary>
        /// Accumulated wheel angle in degrees, keyed by wheel label. getWheel writes under
        /// getLabel's text, so its entry and a label passed to GetValue or SetWheelValue share one
        /// value only when the texts are equal, for example "3.Wheel.X.Y" but not "03.Wheel.X.Y".
        /// </summary>
        static Dictionary<string, double> wheelState;
        #endregion

        /// <summary>
        /// Runs worker_DoWork. init attaches its handlers in the same step that sets initialized,
        /// so they are attached once.
        /// </summary>
        static BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Every public accessor and every worker tick locks this object, so label reads, learning
        /// state and slot data change only between ticks.
        /// </summary>
        static object syncRoot = "";
        /// <summary>
        /// Ticks per second for the worker; 20 gives a 50 ms sleep. A value of 0 or less ends the
        /// worker loop at its next check.
        /// </summary>
        static int updateRate = 20;

        /// <summary>
        /// Cache from exact label text to the parsed source, so "1.5" and "01.5" are separate
        /// entries even though both read button 5 of slot 1.
        /// </summary>
        static Dictionary<string, LabelSource> labelDic = new Dictionary<string, LabelSource>();
        /// <summary>
        /// Set after a successful learn, so that the next session in Axis, AxisOrButton or Wheel
        /// mode first calls resetLearning.
        /// </summary>
        static bool restartLearning = true;
        #endregion

        #region FunctionForward&Init

        /// <summary>
        /// Becomes true only when connectControllers succeeds. Until then GetValue returns false
        /// and Dispose skips the native release.
        /// </summary>
        private static bool initialized = false;

        /// <summary>
        /// Selects what the worker tries to learn. The worker itself switches it to Learned once a
        /// label is found, and the caller must set it again to start another session.
        /// </summary>
        public static _f2e49_ Mode
        {
            get { lock (syncRoot) { return mode; } }
            set { lock (syncRoot) { mode = value; } }
        }
        static _f2e49_ mode;
        /// <summary>
        /// Written on every tick of a learning mode. It is empty until something is found and then
        /// keeps the found label while Mode stays Learned, because no tick writes it in that mode.
        /// </summary>
        public static string LearnedLabel
        {
            get { lock (syncRoot) { return learnedLabel; } }
            private set { lock (syncRoot) { learnedLabel = value; } }
        }
        static string learnedLabel = "";

        /// <summary>
        /// Scaled axis value that triggered the last axis learn. learnAxisOrButton resets it to 0
        /// on each of its ticks.
        /// </summary>
        public static double LearnedValue
        {
            get { lock (syncRoot) { return learnedValue; } }
            private set { lock (syncRoot) { learnedValue = value; } }
        }
        static double learnedValue = 0.0;

        /// <summary>
        /// Keeps running on each call until it succeeds. The working directory is switched to
        /// SharedResources.YanosDir for the native setup and restored when setup returns. If
        /// connectControllers fails, initialized stays false and no handlers are attached, so the
        /// next Update repeats the whole setup and reallocates every array without attaching the
        /// handlers twice.
        /// </summary>
        private static void init()
        {
            if (!initialized)
            {
                string currentDirectory = System.IO.Directory.GetCurrentDirectory();
                System.IO.Directory.SetCurrentDirectory(SharedResources.YanosDir);
                // The process main window handle is stored here and later handed to
                // getControllersData.
                init(Process.GetCurrentProcess().MainWindowHandle);
                if(connectControllers())
                {
                    worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                    worker.WorkerSupportsCancellation = true;
                    initialized = true;
                }
                System.IO.Directory.SetCurrentDirectory(currentDirectory);
            }
        }
         
        /// <summary>
        /// Resets all per-slot state. Every slot starts with valid at -1, no native index (-1) and
        /// all four pov entries at 1u, which getButton reads as not pressed. Baselines start at
        /// 0.0, so learning measures movement away from an axis value of 0.
        /// </summary>
        unsafe private static void init(IntPtr windowHandle)
        {
            FDPcontrollerLib.windowHandle = windowHandle;
            controllers = new _s35_[MAX_CONTROLLERS];
            previousControllers = new _s35_[MAX_CONTROLLERS];
            controllerSlots = new int[MAX_CONTROLLERS];
            lastForceLeft = new int[MAX_CONTROLLERS];
            lastForceRight = new int[MAX_CONTROLLERS];
            sXa = new double[MAX_CONTROLLERS];
            sYa = new double[MAX_CONTROLLERS];
            sZa = new double[MAX_CONTROLLERS];
            sXr = new double[MAX_CONTROLLERS];
            sYr = new double[MAX_CONTROLLERS];
            sZr = new double[MAX_CONTROLLERS];

            for (int i = 0; i < MAX_CONTROLLERS; i++)
            {
                controllerSlots[i] = -1;
                controllers[i].valid = -1;
                previousControllers[i].valid = -1;
                // pov is a fixed buffer, so it is written through a pointer pinned on the array
                // element itself. The writes land in controllers[i] and not in a copy.
                fixed (uint* pov = controllers[i].pov)
                {
                    for (int j = 0; j < 4; j++) pov[j] = 1u;
                }

                sXa[i] = 0.0;
                sYa[i] = 0.0;
                sZa[i] = 0.0;

                sXr[i] = 0.0;
                sYr[i] = 0.0;
                sZr[i] = 0.0;
            }

            // These are created here, so SetWheelValue and GetNewConnection need init(IntPtr) to
            // have run at least once, even though they do not check initialized.
            wheelState = new Dictionary<string, double>();
            newConnections = new Queue<int>();
        }

        #endregion

        #region  connection stuff
        static private Queue<int> newConnections;

        /// <summary>
        /// Rebuilds the mapping from native index to slot so that a device keeps its slot when it
        /// reconnects. Slots that held a device are first marked 0. Each reported record is then
        /// matched by isSameController to its old slot. Records with no match take the first
        /// never-used slot (valid -1), or else the first slot marked 0. Example: A sits in slot 0
        /// and B in slot 1; if only B and a new C are reported, B stays in slot 1, C takes slot 2,
        /// and slot 0 stays marked 0.
        /// </summary>
        unsafe private static bool connectControllers()
        {
            // Clears the previous snapshots, so that after reconnecting no slot is compared
            // against data from before the reconnect.
            for (int i = 0; i < MAX_CONTROLLERS; i++) previousControllers[i].valid = -1;

            try
            {
                int res = 0;
                for (int i = 0; i < MAX_CONTROLLERS; i++) controllerSlots[i] = -1;
                // Goes in as the buffer capacity. It comes back as the number of records filled,
                // which bounds the matching loops below.
                controllerCount = MAX_CONTROLLERS;
                res = getControllersData(out dataCPP, ref controllerCount, windowHandle, Marshal.SizeOf(typeof(_s35_)));

                // Records with no earlier slot are placed only after all matches are done, so a
                // returning device is not pushed out of its slot by a new one.
                List<int> unassigned = new List<int>();
                for (int i = 0; i < MAX_CONTROLLERS; i++)
                {
                    controllerSlots[i] = -1;
                    // Slots that once held a device drop to 0 until a reported record is copied
                    // back in. Never-used slots keep -1, so the second pass can tell the two kinds
                    // apart.
                    if (controllers[i].valid != -1) controllers[i].valid = 0;
                }
                for (int i = 0; i < controllerCount; i++)
                {
                    bool assigned = false;
                    for (int k = 0; k < MAX_CONTROLLERS; k++)
                        if (isSameController(dataCPP[i], controllers[k]))
                        {
                            controllerSlots[i] = k;
                            // Copies the native record by value into the slot, replacing the 0
                            // marker with the record's own valid field.
                            controllers[k] = dataCPP[i];
                            assigned = true;
                            break;
                        }
                    if (!assigned) unassigned.Add(i);
                }
                // First choice for an unmatched record is a slot that has never held a device; a
                // slot whose device disappeared is used only after those run out.
                foreach (int i in unassigned)
                {
                    bool assigned = false;
                    for (int k = 0; k < MAX_CONTROLLERS; k++)
                        if (controllers[k].valid == -1)
                        {
                            controllerSlots[i] = k;
                            controllers[k] = dataCPP[i];
                            assigned = true;
                            break;
                        }
                    if (!assigned)
                        for (int k = 0; k < MAX_CONTROLLERS; k++)
                            if (controllers[k].valid == 0)
                            {
                                controllerSlots[i] = k;
                                controllers[k] = dataCPP[i];
                                assigned = true;
                                break;
                            }
                }
                // The mapping is built even when the native call reports failure. Only this return
                // value tells init whether setup succeeded.
                return res == 0;
            }
            catch
            {

                // Any exception, including one raised while reading the native buffer, reports
                // failure and leaves initialized false.
                return false;
            }
        }
        #endregion

        #region helper functions

        /// <summary>
        /// Button label: controller 2 and button 130 give "2.130", which labelRegex parses back
        /// into buttonNumber.
        /// </summary>
        private static string getLabel(int controllerNumber, int buttonNumber)
        {
            return controllerNumber + "." + buttonNumber;
        }

        private static string getLabel(int controllerNumber, JoystickAxis axis)
        {
            return getLabel(controllerNumber, axis, JoystickAxis.None);
        }

        /// <summary>
        /// Axis labels use the enum name, so (1, XR) gives "1.XR" and the pair (1, X, YR) gives
        /// "1.Wheel.X.YR". None as the first axis gives an empty label, which the worker treats as
        /// nothing learned.
        /// </summary>
        private static string getLabel(int controllerNumber, JoystickAxis axis1, JoystickAxis axis2)
        {
            if (axis1 == JoystickAxis.None) return "";
            if (axis2 == JoystickAxis.None) return controllerNumber + "." + axis1.ToString();
            return controllerNumber + ".Wheel." + axis1.ToString() + "." + axis2.ToString();
        }

        /// <summary>
        /// Turns two stick axes into an unbounded steering angle in degrees. The stick direction is
        /// compared with the stored angle for this label, and the signed step between them is
        /// added, so several turns can take the angle past 360 or below 0. Returns false for an
        /// invalid slot or an unreadable axis. In the dead-zone case and the half-turn case it
        /// returns true with the stored angle unchanged.
        /// </summary>
        private static bool getWheel(int controllerNumber, JoystickAxis axis1, JoystickAxis axis2, out double val)
        {
            val = 0.0;
            try
            {

                // Unlike the other readers, this one checks the slot range explicitly before
                // indexing.
                if (controllerNumber < 0 || controllerNumber >= MAX_CONTROLLERS || controllers[controllerNumber].valid != 1) return false;

                string key = getLabel(controllerNumber, axis1, axis2);
                // The first read of an axis pair creates its entry at 0 degrees.
                if (!wheelState.ContainsKey(key)) wheelState.Add(key, 0.0);
                double wheelValue = wheelState[key];


                double xVal, yVal;
                // Both axes must be readable; otherwise the method returns false and the stored
                // angle is left alone.
                if (!getAxis(controllerNumber, axis1, out xVal) || !getAxis(controllerNumber, axis2, out yVal))
                    return false;

                // When both axes are inside the dead zone, the last angle is kept so that readings
                // near the centre do not spin the wheel.
                if (-wheelDeadZone < xVal && xVal < wheelDeadZone && -wheelDeadZone < yVal && yVal < wheelDeadZone)
                {
                    val = wheelValue;
                    return true;
                }

                // Gives a direction in [0, 360). Atan2 lies in (-π, π]; adding 2.5π makes it
                // positive and turns it by a quarter turn. Traced: x 1, y 0 gives 2.5π, which is
                // 450, then 90; x 0, y 1 gives 3π, which is 540, then 180.
                double a = ((Math.Atan2(yVal, xVal) + Math.PI * 2.5) * 180.0 / Math.PI) % 360.0;
                // In C# the result of % takes the sign of its left operand, so diff can lie
                // anywhere in (-360, 360) and is brought into range below.
                double diff = (a - (wheelValue % 360)) % 360.0;

                // A step of about half a turn has no clear direction, so the angle is left as it
                // is.
                if (175.0 <= diff && diff <= 185.0)
                {
                    val = wheelValue;
                    return true;
                }
                // Brings a large negative step into range. With a stored angle of 350 and a new
                // direction of 10, diff = (10 - 350) % 360 = -340; adding 360 gives 20, and the
                // stored angle becomes 370.
                if (diff < -180) for (; diff < -180; diff += 360) ;
                // A step above 180 is taken the other way round. With a stored angle of 10 and a
                // direction of 350, diff is 340, so the angle becomes 10 - (360 - 340) = -10.
                if (diff > 180) wheelValue -= 360 - diff;
                else wheelValue += diff;

                // The new angle is stored under getLabel's key, so the next call measures its step
                // from here.
                wheelState[key] = wheelValue;
                val = wheelValue;

                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Overload for callers that hold axes as integers, such as the values kept in LabelSource.
        /// The ints are cast to JoystickAxis without any range check.
        /// </summary>
        private static bool getWheel(int controllerNumber, int axis1, int axis2, out double val)
        {
            JoystickAxis tmp1, tmp2;
            tmp1 = (JoystickAxis)axis1;
            tmp2 = (JoystickAxis)axis2;
            return getWheel(controllerNumber, tmp1, tmp2, out val);
        }

        /// <summary>
        /// Numbers below 128 read the button array directly. Numbers from 128 up address hat
        /// directions, eight per hat: hat (n - 128) / 8, direction (n - 128) % 8. A direction
        /// matches when pov / 4500 equals it. There is no range check of its own, so an index
        /// outside the arrays throws, is caught, and gives false.
        /// </summary>
        private static bool getButton(int controllerNumber, int buttonNumber, out double val)
        {
            val = 0.0;
            try
            {
                if (controllers[controllerNumber].valid != 1) return false;
                _s35_ fr = controllers[controllerNumber];
                if (buttonNumber < 128)
                {
                    unsafe
                    {
                        // Any nonzero entry counts as pressed and reads as 1.
                        val = fr._f1af8_[buttonNumber] != 0 ? 1 : 0;
                    }
                    return true;
                }
                // Example: 138 gives hat (138 - 128) / 8 = 1 and direction 10 % 8 = 2.
                int posIndex = (buttonNumber - 128) / 8;
                unsafe
                {
                    // 1u, the value init stores in every pov entry, reads as not pressed.
                    if (fr.pov[posIndex] == 1u)
                    {
                        val = 0;
                        return true;
                    }
                    // Uses integer division, so pov 13500 gives 3 and reads as pressed for button
                    // 131 on hat 0 but not for 130.
                    if ((fr.pov[posIndex] / 4500) == ((buttonNumber - 128) % 8))
                    {
                        val = 1.0;
                        return true;
                    }
                    val = 0.0;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Lists every pressed button index, followed by each hat whose pov value is a multiple of
        /// 4500. Returns null both when nothing is pressed and on failure, so callers must test for
        /// null before reading Count.
        /// </summary>
        unsafe private static List<int> getPressedButtons(int controllerNumber)
        {
            try
            {
                if (controllers[controllerNumber].valid != 1) return null;
                List<int> result = null;
                _s35_ fr = controllers[controllerNumber];
                for (int i = 0; i < fr._f2e3d_; i++)
                {
                    if (fr._f1af8_[i] != 0)
                    {
                        if (result == null) result = new List<int>();
                        result.Add(i);
                    }
                }
                // Only the first _f2e3e_ hats are scanned, just as only the first _f2e3d_ buttons
                // are scanned above.
                for (int i = 0; i < fr._f2e3e_; i++)
                {
                    if (fr.pov[i] % 4500 == 0)
                    {
                        // Numbers a hat direction as pov / 4500 + 128 + hat * 8, the same
                        // numbering getButton decodes: pov 9000 on hat 1 gives 2 + 128 + 8 = 138.
                        int tmp = (int)fr.pov[i] / 4500 + 1 + i * 8 + 127;
                        if (result == null) result = new List<int>();
                        result.Add(tmp);
                    }
                }
                return result;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Uses the same numbering as getPressedButtons but reports only changes since the previous
        /// snapshot. A button counts when it was 0 and is now nonzero. A hat counts when its
        /// current value is a multiple of 4500 and differs from the previous one, so turning a hat
        /// from one direction to another reports the new direction.
        /// </summary>
        unsafe private static List<int> getNewlyPressedButtons(int controllerNumber)
        {
            try
            {
                if (controllers[controllerNumber].valid != 1) return null;
                List<int> result = null;
                _s35_ fr1 = controllers[controllerNumber];
                _s35_ fr0 = previousControllers[controllerNumber];
                for (int i = 0; i < fr1._f2e3d_; i++)
                {
                    if (fr0._f1af8_[i] == 0 && fr1._f1af8_[i] != 0)
                    {
                        if (result == null) result = new List<int>();
                        result.Add(i);
                    }
                }
                for (int i = 0; i < fr1._f2e3e_; i++)
                {
                    if (fr1.pov[i] % 4500 == 0 && fr0.pov[i] != fr1.pov[i])
                    {
                        int tmp = (int)fr1.pov[i] / 4500 + 1 + i * 8 + 127;
                        if (result == null) result = new List<int>();
                        result.Add(tmp);
                    }
                }
                return result;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Ermittelt Buttons, die zuvor gedrückt waren, jetzt aber nicht mehr.
        /// </summary>
        /// <param name="controllerNumber">Die Nummer des Joysticks, von dem die Daten überprüft werden sollen.</param>
        /// <returns>Eine Liste der Nummern der Buttons, die diesen Kriterien entsprechen. Wenn null, dann ist ein Fehler bei der Abfrage aufgetreten.</returns>
        unsafe private static List<int> getReleasedButtons(int controllerNumber)
        {
            try
            {
                if (controllers[controllerNumber].valid != 1) return null;
                List<int> result = null;
                _s35_ fr1 = controllers[controllerNumber];
                _s35_ fr0 = previousControllers[controllerNumber];
                for (int i = 0; i < fr1._f2e3d_; i++)
                {
                    if (fr0._f1af8_[i] != 0 && fr1._f1af8_[i] == 0)
                    {
                        if (result == null) result = new List<int>();
                        result.Add(i);
                    }
                }
                for (int i = 0; i < fr1._f2e3e_; i++)
                {
                    // A hat counts as released when its previous value was a multiple of 4500 and
                    // has since changed. The number is built from the previous value, so it names
                    // the direction that was let go.
                    if (fr0.pov[i] % 4500 == 0 && fr0.pov[i] != fr1.pov[i])
                    {
                        int tmp = (int)fr0.pov[i] / 4500 + 1 + i * 8 + 127;
                        if (result == null) result = new List<int>();
                        result.Add(tmp);
                    }
                }
                return result;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Change of one axis since the previous snapshot, in scaled units: raw 5000 now and 2000
        /// before give 0.5 - 0.2 = 0.3. Returns 0 for an invalid slot, for None or any other
        /// unlisted axis, and on failure, so a result of 0 does not tell no movement apart from no
        /// data.
        /// </summary>
        unsafe private static double getAxisDelta(int controllerNumber, JoystickAxis axis)
        {
            try
            {
                if (controllers[controllerNumber].valid != 1) return 0.0;
                switch (axis)
                {
                    case JoystickAxis.X:
                        return ((double)controllers[controllerNumber]._f2e36_) / axisScale - ((double)previousControllers[controllerNumber]._f2e36_) / axisScale;
                    case JoystickAxis.Y:
                        return ((double)controllers[controllerNumber]._f2e37_) / axisScale - ((double)previousControllers[controllerNumber]._f2e37_) / axisScale;
                    case JoystickAxis.Z:
                        return ((double)controllers[controllerNumber]._f2e38_) / axisScale - ((double)previousControllers[controllerNumber]._f2e38_) / axisScale;
                    case JoystickAxis.XR:
                        return ((double)controllers[controllerNumber]._f2e39_) / axisScale - ((double)previousControllers[controllerNumber]._f2e39_) / axisScale;
                    case JoystickAxis.YR:
                        return ((double)controllers[controllerNumber]._f2e3a_) / axisScale - ((double)previousControllers[controllerNumber]._f2e3a_) / axisScale;
                    case JoystickAxis.ZR:
                        return ((double)controllers[controllerNumber]._f2e3b_) / axisScale - ((double)previousControllers[controllerNumber]._f2e3b_) / axisScale;
                }
            }
            catch
            {
            }
            return 0;

        }

        private static bool getAxis(int controllerNumber, int axisInt, out double val)
        {
            return getAxis(controllerNumber, (JoystickAxis)axisInt, out val);
        }
        /// <summary>
        /// Reads one axis scaled by axisScale. Returns false with val 0 for an invalid slot, for an
        /// index outside the arrays, or for an axis other than the six listed. learnWheel skips the
        /// axis when this is false; learnAxis and learnAxisOrButton compare the returned 0 against
        /// the baseline.
        /// </summary>
        private static bool getAxis(int controllerNumber, JoystickAxis axis, out double val)
        {
            val = 0.0;
            try
            {
                if (controllers[controllerNumber].valid != 1) return false;

                switch (axis)
                {
                    case JoystickAxis.X:
                        val = ((double)controllers[controllerNumber]._f2e36_) / axisScale;
                        return true;
                    case JoystickAxis.Y:
                        val = ((double)controllers[controllerNumber]._f2e37_) / axisScale;
                        return true;
                    case JoystickAxis.Z:
                        val = ((double)controllers[controllerNumber]._f2e38_) / axisScale;
                        return true;
                    case JoystickAxis.XR:
                        val = ((double)controllers[controllerNumber]._f2e39_) / axisScale;
                        return true;
                    case JoystickAxis.YR:
                        val = ((double)controllers[controllerNumber]._f2e3a_) / axisScale;
                        return true;
                    case JoystickAxis.ZR:
                        val = ((double)controllers[controllerNumber]._f2e3b_) / axisScale;
                        return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// These perform no validity or range check: a slot that is not valid returns whatever
        /// fields it holds, and an index outside 0 to MAX_CONTROLLERS - 1 throws.
        /// </summary>
        private static double getX(int controllerNumber)
        {
            return ((double)controllers[controllerNumber]._f2e36_) / axisScale;
        }
        private static double getY(int controllerNumber)
        {
            return ((double)controllers[controllerNumber]._f2e37_) / axisScale;
        }
        private static double getZ(int controllerNumber)
        {
            return ((double)controllers[controllerNumber]._f2e38_) / axisScale;
        }
        private static double getXR(int controllerNumber)
        {
            return ((double)controllers[controllerNumber]._f2e39_) / axisScale;
        }
        private static double getYR(int controllerNumber)
        {
            return ((double)controllers[controllerNumber]._f2e3a_) / axisScale;
        }
        private static double getZR(int controllerNumber)
        {
            return ((double)controllers[controllerNumber]._f2e3b_) / axisScale;
        }

        /// <summary>
        /// Wheel labels registered by GetValue, in the order they were first read.
        /// </summary>
        static List<string> wheelLabels = new List<string>();

        /// <summary>
        /// Worker loop. Each tick takes syncRoot, calls _f2e18_, then runs the learn step for the
        /// current mode; Learned and any other mode do nothing. The sleep happens outside the lock,
        /// so public calls can get in between ticks. Cancellation is checked both before and after
        /// taking the lock, so a Stop that arrives while the thread waits for the lock ends the
        /// loop before another tick runs.
        /// </summary>
        static void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (updateRate > 0)
            {
                if (worker.CancellationPending) break;

                lock (syncRoot)
                {
                    if (worker.CancellationPending) break;
                    _f2e18_();
                    switch (mode)
                    {
                        #region Axis
                        // Only the Axis, AxisOrButton and Wheel modes use restartLearning; Button
                        // mode learns directly.
                        case _f2e49_.Axis:
                            if (restartLearning)
                            {
                                resetLearning();
                                restartLearning = false;
                            }
                            // Written on every tick, so the label stays empty until a single axis
                            // stands out. On success the mode becomes Learned, and later ticks
                            // leave the label alone.
                            learnedLabel = learnAxis();
                            if (learnedLabel != "")
                            {
                                mode = _f2e49_.Learned;
                                restartLearning = true;
                            }
                            break;
                        #endregion
                        #region AxisOrButton
                        case _f2e49_.AxisOrButton:
                            if (restartLearning)
                            {
                                resetLearning();
                                restartLearning = false;
                            }
                            learnedLabel = learnAxisOrButton();
                            if (learnedLabel != "")
                            {
                                mode = _f2e49_.Learned;
                                restartLearning = true;
                            }
                            break;
                        #endregion
                        #region Button
                        case _f2e49_.Button:
                            learnedLabel = learnButton();
                            // Button mode needs no reset, because learnButton looks only at what
                            // is pressed now and not at baselines.
                            if (learnedLabel != "") mode = _f2e49_.Learned;
                            break;
                        #endregion
                        #region Wheel
                        case _f2e49_.Wheel:
                            if (restartLearning)
                            {
                                resetLearning();
                                restartLearning = false;
                            }
                            learnedLabel = learnWheel();
                            if (learnedLabel != "")
                            {
                                mode = _f2e49_.Learned;
                                restartLearning = true;
                            }
                            break;
                            #endregion
                    }
                }
                // With updateRate 20 this is a 50 ms pause. Integer division makes any rate above
                // 1000 sleep 0 ms.
                Thread.Sleep(1000 / updateRate);
            }
        }

        static void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private static void resetLearning()
        {
            restartLearning = false;
        }


        /// <summary>
        /// Looks across all valid slots for exactly one axis whose value lies more than 0.75 from
        /// its baseline. With a baseline of 0, both 0.8 and -0.8 qualify and 0.6 does not. On
        /// success learnedValue holds the scaled value and the label looks like "0.Y".
        /// </summary>
        private static string learnAxis()
        {
            try
            {
                learnThreshold = 0.75;
                int foundController = -1;
                JoystickAxis foundAxis = JoystickAxis.X;
                for (int i = 0; i < MAX_CONTROLLERS; i++)
                {
                    if (controllers[i].valid != 1) continue;

                    // Enum.GetValues can also yield None and any other member; the switch ignores
                    // everything except the six axes.
                    foreach (JoystickAxis axisEnum in Enum.GetValues(typeof(JoystickAxis)))
                    {
                        double val;

                        switch (axisEnum)
                        {
                            case JoystickAxis.X:
                                getAxis(i, axisEnum, out val);
                                if (sXa[i] + learnThreshold < val || sXa[i] - learnThreshold > val)
                                {
                                    if (foundController == -1)
                                    {
                                        foundController = i;
                                        foundAxis = axisEnum;
                                        learnedValue = val;
                                    }
                                    else
                                    {
                                        // A second moved axis, on this slot or any other, ends the
                                        // tick with no result. The next tick tries again with
                                        // fresh readings.
                                        return "";
                                    }
                                }
                                break;
                            case JoystickAxis.Y:
                                getAxis(i, axisEnum, out val);
                                if (sYa[i] + learnThreshold < val || sYa[i] - learnThreshold > val)
                                {
                                    if (foundController == -1)
                                    {
                                        foundController = i;
                                        foundAxis = axisEnum;
                                        learnedValue = val;
                                    }
                                    else
                                    {
                                        return "";
                                    }
                                }
                                break;
                            case JoystickAxis.Z:
                                getAxis(i, axisEnum, out val);
                                if (sZa[i] + learnThreshold < val || sZa[i] - learnThreshold > val)
                                {
                                    if (foundController == -1)
                                    {
                                        foundController = i;
                                        foundAxis = axisEnum;
                                        learnedValue = val;
                                    }
                                    else
                                    {
                                        return "";
                                    }
                                }
                                break;
                            case JoystickAxis.XR:
                                getAxis(i, axisEnum, out val);
                                if (sXr[i] + learnThreshold < val || sXr[i] - learnThreshold > val)
                                {
                                    if (foundController == -1)
                                    {
                                        foundController = i;
                                        foundAxis = axisEnum;
                                        learnedValue = val;
                                    }
                                    else
                                    {
                                        return "";
                                    }
                                }
                                break;
                            case JoystickAxis.YR:
                                getAxis(i, axisEnum, out val);
                                if (sYr[i] + learnThreshold < val || sYr[i] - learnThreshold > val)
                                {
                                    if (foundController == -1)
                                    {
                                        foundController = i;
                                        foundAxis = axisEnum;
                                        learnedValue = val;
                                    }
                                    else
                                    {
                                        return "";
                                    }
                                }
                                break;
                            case JoystickAxis.ZR:
                                getAxis(i, axisEnum, out val);
                                if (sZr[i] + learnThreshold < val || sZr[i] - learnThreshold > val)
                                {
                                    if (foundController == -1)
                                    {
                                        foundController = i;
                                        learnedValue = val;
                                        foundAxis = axisEnum;
                                    }
                                    else
                                    {
                                        return "";
                                    }
                                }
                                break;
                        }
                    }
                }

                // restartLearning is set here on success, and the worker sets it again when it
                // switches to Learned.
                if (foundController != -1)
                {
                    restartLearning = true;
                    return getLabel(foundController, foundAxis);
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Succeeds only when exactly one button or hat direction is pressed across all valid
        /// slots. Two presses on one controller, or presses on two controllers, give "". The label
        /// uses getPressedButtons numbering, so hat 0 at pov 9000 gives "c.130".
        /// </summary>
        private static string learnButton()
        {
            try
            {
                int foundController = -1;
                int foundButton = -1;
                for (int i = 0; i < MAX_CONTROLLERS; i++)
                {
                    _s35_ controller = controllers[i];
                    if (controller.valid != 1) continue;
                    List<int> pressed = getPressedButtons(i);
                    if (pressed == null || pressed.Count == 0) continue;
                    // Either test failing means more than one candidate, so the tick returns
                    // nothing and waits for a single press.
                    if (pressed.Count > 1 || (foundController != -1 && foundButton != -1)) return "";
                    foundController = i;
                    foundButton = pressed[0];
                }
                if (foundController != -1) return getLabel(foundController, foundButton);
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Checks buttons and then axes for each slot in one pass. A moved axis after any earlier
        /// candidate gives "", and so does more than one button. The axis threshold is whatever
        /// learnThreshold currently holds.
        /// </summary>
        private static string learnAxisOrButton()
        {
            int foundController = -1;
            int foundButton = -1;
            JoystickAxis foundAxis = JoystickAxis.X;
            // Reset on every tick, so it stays 0 when the result is a button.
            learnedValue = 0;
            for (int i = 0; i < MAX_CONTROLLERS; i++)
            {
                _s35_ controller = controllers[i];
                if (controller.valid != 1) continue;
                #region Button
                {
                    List<int> pressed = getPressedButtons(i);
                    if (pressed != null && pressed.Count > 0)
                    {
                        if (pressed.Count > 1 || (foundController != -1 && foundButton != -1)) return "";
                        foundController = i;
                        foundButton = pressed[0];
                    }

                }
                #endregion
                #region Axis
                foreach (JoystickAxis axisEnum in Enum.GetValues(typeof(JoystickAxis)))
                {
                    double val;

                    switch (axisEnum)
                    {
                        case JoystickAxis.X:
                            getAxis(i, axisEnum, out val);
                            if (sXa[i] + learnThreshold < val || sXa[i] - learnThreshold > val)
                            {
                                if (foundController == -1)
                                {
                                    foundController = i;
                                    foundAxis = axisEnum;
                                    learnedValue = val;
                                }
                                else return "";
                            }
                            break;
                        case JoystickAxis.Y:
                            getAxis(i, axisEnum, out val);
                            if (sYa[i] + learnThreshold < val || sYa[i] - learnThreshold > val)
                            {
                                if (foundController == -1)
                                {
                                    foundController = i;
                                    foundAxis = axisEnum;
                                    learnedValue = val;
                                }
                                else return "";
                            }
                            break;
                        case JoystickAxis.Z:
                            getAxis(i, axisEnum, out val);
                            if (sZa[i] + learnThreshold < val || sZa[i] - learnThreshold > val)
                            {
                                if (foundController == -1)
                                {
                                    foundController = i;
                                    foundAxis = axisEnum;
                                    learnedValue = val;
                                }
                                else return "";
                            }
                            break;
                        case JoystickAxis.XR:
                            getAxis(i, axisEnum, out val);
                            if (sXr[i] + learnThreshold < val || sXr[i] - learnThreshold > val)
                            {
                                if (foundController == -1)
                                {
                                    foundController = i;
                                    foundAxis = axisEnum;
                                    learnedValue = val;
                                }
                                else return "";
                            }
                            break;
                        case JoystickAxis.YR:
                            getAxis(i, axisEnum, out val);
                            if (sYr[i] + learnThreshold < val || sYr[i] - learnThreshold > val)
                            {
                                if (foundController == -1)
                                {
                                    foundController = i;
                                    foundAxis = axisEnum;
                                    learnedValue = val;
                                }
                                else return "";
                            }
                            break;
                        case JoystickAxis.ZR:
                            getAxis(i, axisEnum, out val);
                            if (sZr[i] + learnThreshold < val || sZr[i] - learnThreshold > val)
                            {
                                if (foundController == -1)
                                {
                                    foundController = i;
                                    foundAxis = axisEnum;
                                    learnedValue = val;
                                }
                                else return "";
                            }
                            break;
                    }

                }
                #endregion

            }
            if (foundController != -1)
            {
                restartLearning = true;
                // When a button was recorded the label names it; otherwise the label names the
                // axis.
                if (foundButton != -1) return getLabel(foundController, foundButton);
                return getLabel(foundController, foundAxis);
            }
            return "";
        }

        /// <summary>
        /// Needs exactly two axes that have moved more than 0.5 from their baselines, and a third
        /// one gives "". The pair is sorted by enum value, so one physical wheel yields the same
        /// label whichever axis moved first, for example "2.Wheel.X.Y". A single moved axis gives
        /// "".
        /// </summary>
        private static string learnWheel()
        {
            try
            {
                bool firstFound, secondFound;
                firstFound = false;
                secondFound = false;
                int foundController = -1;
                JoystickAxis firstAxis, secondAxis;
                // Set on every call, which also changes the threshold that learnAxisOrButton uses
                // afterwards.
                learnThreshold = 0.5;
                firstAxis = secondAxis = JoystickAxis.X;
                for (int i = 0; i < MAX_CONTROLLERS; i++)
                {
                    _s35_ controller = controllers[i];
                    if (controller.valid != 1) continue;
                    #region Axis

                    foreach (JoystickAxis axisEnum in Enum.GetValues(typeof(JoystickAxis)))
                    {
                        double val;

                        switch (axisEnum)
                        {
                            case JoystickAxis.X:
                                // An unreadable axis is skipped. Here continue advances the
                                // foreach, so the early-exit test after the switch is skipped too.
                                if (!getAxis(i, axisEnum, out val)) continue;
                                if (sXa[i] + learnThreshold < val || sXa[i] - learnThreshold > val)
                                {
                                    if (foundController == -1) foundController = i;
                                    if (!firstFound)
                                    {
                                        firstAxis = axisEnum;
                                        firstFound = true;
                                    }
                                    else if (!secondFound)
                                    {
                                        secondAxis = axisEnum;
                                        secondFound = true;
                                    }
                                    else return "";
                                }
                                break;
                            case JoystickAxis.Y:
                                if (!getAxis(i, axisEnum, out val)) continue;
                                if (sYa[i] + learnThreshold < val || sYa[i] - learnThreshold > val)
                                {
                                    if (foundController == -1) foundController = i;
                                    if (!firstFound)
                                    {
                                        firstAxis = axisEnum;
                                        firstFound = true;
                                    }
                                    else if (!secondFound)
                                    {
                                        secondAxis = axisEnum;
                                        secondFound = true;
                                    }
                                    else return "";
                                }
                                break;
                            case JoystickAxis.Z:
                                if (!getAxis(i, axisEnum, out val)) continue;
                                if (sZa[i] + learnThreshold < val || sZa[i] - learnThreshold > val)
                                {
                                    if (foundController == -1) foundController = i;
                                    if (!firstFound)
                                    {
                                        firstAxis = axisEnum;
                                        firstFound = true;
                                    }
                                    else if (!secondFound)
                                    {
                                        secondAxis = axisEnum;
                                        secondFound = true;
                                    }
                                    else return "";
                                }
                                break;
                            case JoystickAxis.XR:
                                if (!getAxis(i, axisEnum, out val)) continue;
                                if (sXr[i] + learnThreshold < val || sXr[i] - learnThreshold > val)
                                {
                                    if (foundController == -1) foundController = i;
                                    if (!firstFound)
                                    {
                                        firstAxis = axisEnum;
                                        firstFound = true;
                                    }
                                    else if (!secondFound)
                                    {
                                        secondAxis = axisEnum;
                                        secondFound = true;
                                    }
                                    else return "";
                                }
                                break;
                            case JoystickAxis.YR:
                                if (!getAxis(i, axisEnum, out val)) continue;
                                if (sYr[i] + learnThreshold < val || sYr[i] - learnThreshold > val)
                                {
                                    if (foundController == -1) foundController = i;
                                    if (!firstFound)
                                    {
                                        firstAxis = axisEnum;
                                        firstFound = true;
                                    }
                                    else if (!secondFound)
                                    {
                                        secondAxis = axisEnum;
                                        secondFound = true;
                                    }
                                    else return "";
                                }
                                break;
                            case JoystickAxis.ZR:
                                if (!getAxis(i, axisEnum, out val)) continue;
                                if (sZr[i] + learnThreshold < val || sZr[i] - learnThreshold > val)
                                {
                                    if (foundController == -1) foundController = i;
                                    if (!firstFound)
                                    {
                                        firstAxis = axisEnum;
                                        firstFound = true;
                                    }
                                    else if (!secondFound)
                                    {
                                        secondAxis = axisEnum;
                                        secondFound = true;
                                    }
                                    else return "";

                                }
                                break;
                        }
                        // Leaves only this slot's axis loop; later slots are still checked for a
                        // third moved axis.
                        if (firstFound && secondFound) break;
                    }
                }
                #endregion
                if (foundController != -1)
                {
                    if (firstFound && secondFound)
                    {
                        int firstIndex = (int)firstAxis;
                        int secondIndex = (int)secondAxis;
                        // Swaps the pair into ascending enum order, so getLabel builds the same
                        // key that getWheel uses for it.
                        if (secondIndex < firstIndex)
                        {
                            firstAxis = (JoystickAxis)secondIndex;
                            secondAxis = (JoystickAxis)firstIndex;
                        }
                        restartLearning = true;
                        return getLabel(foundController, firstAxis, secondAxis);
                    }

                }
                return "";
            }
            catch
            {
            }
            return "";
        }
        #endregion

        #region Methods

        /// <summary>
        /// Copies up to size 16-bit units into a string and stops at the first zero; each unit
        /// becomes one char without conversion.
        /// </summary>
        unsafe private static string BytesToString(ushort* p, int size)
        {
            StringBuilder z = new StringBuilder();
            for (int i = 0; i < size; i++)
            {
                if (p[i] == 0) break;
                z.Append((char)p[i]);
            }
            return z.ToString();
        }
        /// <summary>
        /// Two records are the same device when the fields printed as GUID1, GUID2 and GUID3 match
        /// and the first four guid4 entries match. connectControllers relies on this to keep a
        /// device in its old slot.
        /// </summary>
        unsafe private static bool isSameController(_s35_ c1, _s35_ c2)
        {
            if (c1._f2e40_ == c2._f2e40_ && c1._f2e41_ == c2._f2e41_ &&
                c1._f2e42_ == c2._f2e42_)
            {
                for (int i = 0; i < 4; i++)
                    if (c1.guid4[i] != c2.guid4[i])
                        return false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds multi-line diagnostic text for one slot from the live snapshot, without taking
        /// syncRoot. Returns "Slot leer" for a never-used slot and "Error" when anything throws,
        /// such as an index outside the arrays.
        /// </summary>
        unsafe private static string getControllerInfo(int controllerNumber)
        {
            try
            {
                if (controllers[controllerNumber].valid == -1) return "Slot leer";
                _s35_ controller = controllers[controllerNumber];

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Axiscount: " + controller._f2e3c_.ToString());
                sb.AppendLine("Buttoncount: " + controller._f2e3d_.ToString());
                sb.AppendLine("DevType: " + controller._f2e43_.ToString());
                // A nonzero _f2e44_ both forces ForceFeedback to true and selects the XInput line
                // below; otherwise _f2e3f_ decides.
                if (controller._f2e44_ != 0) sb.AppendLine("ForceFeedback: true");
                else sb.AppendLine("ForceFeedback: " + (controller._f2e3f_ == 0 ? "false" : "true"));
                // friendlyName is read as at most 260 UTF-16 units and ends at the first zero.
                sb.AppendLine("Friendly Name: " + BytesToString(controller.friendlyName, 260));
                sb.AppendLine("GUID1: " + controller._f2e40_.ToString());
                sb.AppendLine("GUID2: " + controller._f2e41_.ToString());
                sb.AppendLine("GUID3: " + controller._f2e42_.ToString());
                sb.Append("GUID4: ");
                for (int i = 0; i < 4; i++) sb.Append(((int)controller.guid4[i]));
                sb.AppendLine();
                sb.AppendLine("POV Count: " + controller._f2e3e_.ToString());
                // valid 1 prints true and 0 prints false; -1 does not reach this line because of
                // the early return.
                sb.AppendLine("Is Valid: " + (controller.valid == 0 ? "false" : "true"));
                sb.AppendLine("Uses " + (controller._f2e44_ != 0 ? "XInput API" : "DirectInput API"));
                sb.Append("Buttons pressed: ");
                for (int i = 0; i < controller._f2e3d_; i++)
                    if (controller._f1af8_[i] != 0) sb.Append(i + " ");
                sb.AppendLine();
                sb.AppendLine("X-Axis: " + (controller._f2e36_).ToString());
                sb.AppendLine("Y-Axis: " + (controller._f2e37_).ToString());
                sb.AppendLine("Z-Axis: " + (controller._f2e38_).ToString());
                sb.AppendLine("X-Rot: " + (controller._f2e39_).ToString());
                sb.AppendLine("Y-Rot: " + (controller._f2e3a_).ToString());
                sb.AppendLine("Z-Rot: " + (controller._f2e3b_).ToString());
                // A pov value that is not a multiple of 4500, such as the 1u that init stores,
                // prints as Center; any other value is printed raw.
                for (int i = 0; i < controller._f2e3e_; i++)
                    sb.AppendLine("POV" + i + ": " + ((controller.pov[i] % 4500) != 0 ? "Center" : controller.pov[i] + ""));
                return sb.ToString();
            }
            catch
            {
            }
            return "Error";
        }

        #region Public methods

        /// <summary>
        /// Ruft einen Datenabgleich mit den angeschlossenen Joysticks ab.
        /// </summary>
        /// <returns>Die Anzahl der erkannten Joysticks.</returns>
        public static int Update()
        {
            return Update(updateRate);
        }
        /// <summary>
        /// Stores the new rate. When the worker is idle, it runs init, which does nothing after a
        /// successful setup, and starts the worker. Calling it while the worker runs only changes
        /// the rate used for the next sleep, and a rate of 0 or less makes the worker stop after
        /// its current tick. Returns controllerCount from the last connection, which is 0 before
        /// any connection, and returns 0 on an exception.
        /// </summary>
        public static int Update(int updateRate)
        {
            try
            {
                lock (syncRoot)
                {
                    FDPcontrollerLib.updateRate = updateRate;
                    if (!worker.IsBusy)
                    {
                        init();
                        worker.RunWorkerAsync();
                    }
                    return controllerCount;
                }
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Beendet den Datenabgleich.
        /// </summary>
        public static void Stop()
        {
            try
            {
                // CancelAsync only requests the stop. The loop exits at its next cancellation
                // check, so a tick may still be running when Stop returns.
                if (worker.IsBusy) worker.CancelAsync();
            }
            catch { }

        }

        /// <summary>
        /// Befreit alle Ressourcen, die in diesem Assembly geladen wurden.
        /// Sollte unmittelbar nach Stop() aufgerufen werden.
        /// </summary>
        public static void Dispose()
        {
            try
            {
                lock (syncRoot)
                {
                    // Held under syncRoot so the native release cannot run in the middle of a
                    // worker tick.
                    if (initialized) deleteDirectInput();
                }
            }
            catch { }
        }

        /// <summary>
        /// Greift auf einen Button oder eine Achse über den angelernten Namen zu.
        /// </summary>
        /// <param name="label">Der Name des Buttons bzw. der Achse, die zurückgegeben werden soll.</param>
        /// <param name="val">Ausgabevariable für den ausgelesenen Wert.</param>
        /// <returns>true, wenn der Wert erfolgreich ausgelesen werden konnte; ansonsten false.</returns>
        public static bool GetValue(string label, out double val)
        {
            // The first call for a label parses it, stores a LabelSource in labelDic and reads the
            // value; later calls skip the parsing. Returns false before init succeeds, for text
            // that labelRegex does not match, or when the read fails. Example: "1.XR" caches
            // getAxis for slot 1 and returns that slot's scaled XR value.
            val = 0;
            // Checked before the lock, so a call made before setup returns false at once, without
            // waiting for a tick to end.
            if (!initialized) return false;
            lock (syncRoot)
            {
                if (!labelDic.ContainsKey(label))
                {
                    System.Text.RegularExpressions.Match match = labelRegex.Match(label);
                    if (!match.Success) return false;
                    int controllerNumber;
                    // Two digits always parse. A number of 12 or more is not rejected here, but
                    // the read that follows returns false.
                    if (!int.TryParse(match.Groups[@"controllerNumber"].Value, out controllerNumber)) return false;
                    if (match.Groups[@"buttonNumber"].Success)
                    {
                        int buttonNumber;
                        if (!int.TryParse(match.Groups[@"buttonNumber"].Value, out buttonNumber)) return false;
                        // The label is cached before the read, so a button that cannot be read now
                        // is read through the cache on later calls.
                        labelDic.Add(label, new LabelSource(controllerNumber, buttonNumber, new GetVal(getButton)));
                        return getButton(controllerNumber, buttonNumber, out val);
                    }
                    else if (match.Groups[@"povButtonNumber"].Success)
                    {
                        int povButtonNumber;
                        if (!int.TryParse(match.Groups[@"povButtonNumber"].Value, out povButtonNumber)) return false;
                        labelDic.Add(label, new LabelSource(controllerNumber, povButtonNumber, new GetVal(getButton)));
                        return getButton(controllerNumber, povButtonNumber, out val);
                    }
                    else if (match.Groups[@"axis"].Success)
                    {
                        JoystickAxis axis;
                        try
                        {
                            // Enum.Parse turns the captured name, one of the six in the pattern,
                            // into the JoystickAxis value. The read then goes through the cache
                            // entry just added.
                            axis = (JoystickAxis)Enum.Parse(typeof(JoystickAxis), match.Groups[@"axis"].Value);
                            labelDic.Add(label, new LabelSource(controllerNumber, (int)axis, new GetVal(getAxis)));
                            return labelDic[label]._f2e46_(controllerNumber, (int)axis, out val);
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (match.Groups[@"axis1"].Success && match.Groups[@"axis2"].Success)
                    {
                        JoystickAxis wheelAxis1, wheelAxis2;
                        try
                        {
                            wheelAxis1 = (JoystickAxis)Enum.Parse(typeof(JoystickAxis), match.Groups[@"axis1"].Value);
                            wheelAxis2 = (JoystickAxis)Enum.Parse(typeof(JoystickAxis), match.Groups[@"axis2"].Value);
                        }
                        catch { return false; }
                        // A new wheel label only registers and returns 0. Later reads return
                        // wheelState[label] and do not call getWheel here. A value already stored
                        // by SetWheelValue is kept.
                        labelDic.Add(label, new LabelSource(controllerNumber, (int)wheelAxis1, (int)wheelAxis2, new GetWheel(getWheel)));
                        if (!wheelState.ContainsKey(label)) wheelState.Add(label, 0.0);
                        wheelLabels.Add(label);
                        val = 0;
                        return true;
                    }
                }
                else
                {
                    LabelSource entry = labelDic[label];
                    // Entries whose axis2 is -1 are single buttons or axes and are re-read through
                    // their delegate. Any other entry is a wheel and is read from wheelState under
                    // the label text.
                    if (entry.axis2 == -1) return entry._f2e46_(entry.controllerNumber, entry._f2e45_, out val);
                    val = wheelState[label];
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Sets an accumulated wheel angle. An existing entry is overwritten. Otherwise the label
        /// is added only if it matches the wheel form with both axis1 and axis2 captured, and any
        /// other label returns false.
        /// </summary>
        public static bool SetWheelValue(string label, double value)
        {
            lock (syncRoot)
            {
                if (wheelState.ContainsKey(label))
                {
                    wheelState[label] = value;
                    return true;
                }
                System.Text.RegularExpressions.Match match = labelRegex.Match(label);

                if (!match.Success || !match.Groups[@"axis1"].Success || !match.Groups[@"axis2"].Success) return false;

                wheelState.Add(label, value);
                return true;
            }
        }

        /// <summary>
        /// Startet eine Vibration beim Joystick.
        /// </summary>
        /// <param name="controllerNumber">Die Nummer des Joysticks</param>
        /// <param name="forceLeft">Die Stärke der Vibration für den linken Block [-10000;10000]</param>
        /// <param name="forceRight">Die Stärke der Vibration für den rechten Block [-10000;10000]</param>
        /// <returns>true, wenn die Vibration gesetzt werden konnte; ansonsten false.</returns>
        public static bool Vibrate(int controllerNumber, int forceLeft, int forceRight)
        {
            // Clamps both forces to [-10000, 10000], then finds the native index whose slot is
            // controllerNumber. A slot with no native device returns false.
            lock (syncRoot)
            {
                if (controllerNumber >= MAX_CONTROLLERS || controllerNumber < 0) return false;
                if (forceLeft < -10000) forceLeft = -10000;
                else if (forceLeft > 10000) forceLeft = 10000;
                if (forceRight < -10000) forceRight = -10000;
                else if (forceRight > 10000) forceRight = 10000;

                for (int i = 0; i < MAX_CONTROLLERS; i++)
                    if (controllerSlots[i] == controllerNumber)
                    {
                        // Forces are compared after integer division by 10. Last 5000 and new 5009
                        // both give 500, so the call returns true without reaching the native
                        // side, while 5010 gives 501 and is sent. Because both last forces start
                        // at 0, a first Vibrate(c, 0, 0) also returns true without a native call.
                        if (lastForceLeft[i] / 10 == forceLeft / 10 &&
                        lastForceRight[i] / 10 == forceRight / 10) return true;
                        // The assignments in the argument list record the new forces as the last
                        // sent ones. The method returns true only when setVibration returns 0.
                        return setVibration(i, lastForceLeft[i] = forceLeft, lastForceRight[i] = forceRight) == 0;
                    }
                return false;
            }
        }

        /// <summary>
        /// Gibt die Erkennungs-Nummer des Controllers zurück, dessen Verbindung soeben hergestellt wurde.
        /// </summary>
        /// <returns>-1, wenn keine neue Verbindung hergestellt wurde; ansonsten die Nummer des Controllers</returns>
        public static int GetNewConnection()
        {
            // Hands out queued native connections one at a time, in the order they were queued,
            // and returns -1 when the queue is empty.
            lock (syncRoot)
            {
                if (newConnections.Count == 0) return -1;
                return newConnections.Dequeue();
            }
        }

        #region Hilfsfunktionen

        /// <summary>
        /// Überprüft, ob die Beschriftung einem Standard-Button entspricht.
        /// </summary>
        /// <param name="label">Die Beschriftung, die überprüft werden soll.</param>
        /// <returns>true, wenn die Beschriftung einem Standard-Button entspricht; ansonsten false.</returns>
        public static bool IsStandardButton(string label)
        {
            // Accepts a single-digit controller number, a dot and one or more digits, so "3.12"
            // passes but "12.3" and "3.X" do not. A null label makes Regex.Match throw, which is
            // caught and gives false.
            try
            {
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(label, @"^\d\.[\d]+$");

                if (match.Groups.Count > 0 && match.Groups[0].ToString() == label)
                    return true;
            }
            catch
            {
            }
            return false;
        }

        #endregion
        #endregion
        #endregion

    }
}
