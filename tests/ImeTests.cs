/*
 * Sends tap lines at screen points to the IME sample and checks the text it commits and the keys
 * it sends, on a portrait screen and, with a copied app, on a landscape one. It also loads
 * IMESample.dll into the test process to build each layout view directly and check that every
 * label, image and button is bound to the view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using NUnit.Framework;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace Tests
{
    // 011 IMESample: taps on the keys of the FULL_PORT layout, or FULL_LAND on a landscape screen (key centres), commit text
    // and send keys to the input method.
    public class ImeTests
    {
        /// <summary>
        /// These are key centres on the default 1080 by 1920 screen. A tap clicks the topmost
        /// button whose box holds the point.
        /// </summary>
        private const string Q = "tap 60 96", A = "tap 114 253", Shift = "tap 83 410", Layout = "tap 83 567";

        [Test]
        public void LetterKeysCommitTheirLettersAndShiftMakesThemUpperCase()
        {
            string output = AppRun.Run("IMESample", new string[0], Q, A, Shift, Q, Shift, A);

            // Shift acts as a toggle: after one Shift the Q key commits "Q", and a second Shift
            // returns A to "a".
            StringAssert.EndsWith("host: commit q\nhost: commit a\nhost: commit Q\nhost: commit a", output.TrimEnd());
        }

        [Test]
        public void LayoutKeySwitchesToSymbolsAndBack()
        {
            // In the symbol layout the Q and A positions commit "1" and "@". The next Layout tap
            // brings back the letters, so Q commits "q" again.
            string output = AppRun.Run("IMESample", new string[0], Layout, Q, A, Layout, Q);

            StringAssert.EndsWith("host: commit 1\nhost: commit @\nhost: commit q", output.TrimEnd());
        }

        [Test]
        public void SpaceDotDevCommitAndBackSpaceReturnSendKeys()
        {
            // In order, the taps are space, dot, Dev, BackSpace and Return. Space commits one
            // blank, which is why "commit" is followed by two spaces, while BackSpace and Return
            // arrive as keys, not commits.
            string output = AppRun.Run("IMESample", new string[0], "tap 532 567", "tap 852 567", "tap 213 567", "tap 981 410", "tap 981 567");

            StringAssert.EndsWith("host: commit  \nhost: commit .\nhost: commit Dev\nhost: key BackSpace\nhost: key Return", output.TrimEnd());
        }

        [Test]
        public void LandscapeScreenShowsTheLandscapeLayout()
        {
            // The screen keys are written into a private copy, so the landscape size does not
            // reach other runs of the app, which fixtures may start in parallel.
            string ime = AppRun.Copy("IMESample");
            File.AppendAllText(Path.Combine(ime, "information.ini"), "http://tizen.org/feature/screen.width=1920\nhttp://tizen.org/feature/screen.height=1080\n");
            // The copy's absolute path makes Path.Combine in AppRun drop "out". The last tap, at
            // 100 600, hits no button, and the host reports that instead of a commit.
            string output = AppRun.Run(ime, new string[0], "tap 100 67", "tap 290 67", "tap 150 277", "tap 100 67", "tap 900 382", "tap 1770 277", "tap 1770 382", "tap 100 600");

            StringAssert.EndsWith("host: commit q\nhost: commit w\nhost: commit Q\nhost: commit  \nhost: key BackSpace\nhost: key Return\nhost: no button for: tap 100 600", output.TrimEnd());
        }

        [TestCase("IME_KEYBOARD_LAYOUT_QWERTY_PORT")]
        [TestCase("IME_KEYBOARD_LAYOUT_QWERTY_LAND")]
        [TestCase("IME_KEYBOARD_LAYOUT_QWERTY_FULL_PORT")]
        [TestCase("IME_KEYBOARD_LAYOUT_QWERTY_FULL_LAND")]
        public void EachViewLoadsWithEveryKeyBound(string name)
        {
            // The built app is loaded from a sibling folder of the test directory, and the layout
            // type named by the test case is created by its parameterless constructor.
            Assembly app = Assembly.LoadFrom(Path.Combine(TestContext.CurrentContext.TestDirectory, "../IMESample/IMESample.dll"));
            var view = (View)Activator.CreateInstance(app.GetType("IMESample." + name));
            // The view model's type is known only at run time, so its members are reached through
            // dynamic. Instance is one static object shared by every test case in this process.
            dynamic vm = app.GetType("IMESample.MainViewModel").GetProperty("Instance").GetValue(null);
            List<View> views = Descendants(view).ToList();
            var labels = (string[])vm.MainLabel;

            // EquivalentTo ignores order but counts duplicates, so the set of labels has to match
            // exactly: every main label, plus the symbol text and the layout string.
            Assert.That(views.OfType<TextLabel>().Select(l => l.Text), Is.EquivalentTo(labels.Append((string)vm.SymText).Append((string)vm.LayoutString)));
            Assert.That(views.OfType<ImageView>().Select(i => i.ResourceUrl), Is.EquivalentTo(new[] { vm.ShiftImage, vm.BackSpaceImage, vm.SpaceImage, vm.ReturnImage }));
            var press = (ICommand)vm.PressButton;
            // The letter keys plus Dev, space and dot run PressButton with their own text as the
            // parameter. The four function buttons each carry their own command with a null
            // parameter.
            Assert.That(views.OfType<Button>().Select(b => (b.Command, b.CommandParameter)), Is.EquivalentTo(labels.Concat(new[] { "Dev", " ", "." }).Select(t => (press, (object)t))
                .Concat(new[] { vm.ShiftButton, vm.BackSpaceButton, vm.LayoutButton, vm.ReturnButton }.Select(c => ((ICommand)c, (object)null)))));

            ((ICommand)vm.ShiftButton).Execute(null);
            // Executing the shift command changes the first three labels in tree order to upper
            // case through their bindings. The second Execute toggles shift back, because the
            // shared view model carries its state into the next test case.
            Assert.That(views.OfType<TextLabel>().Select(l => l.Text).Take(3), Is.EqualTo(new[] { "Q", "W", "E" }));
            ((ICommand)vm.ShiftButton).Execute(null);
        }

        private static IEnumerable<View> Descendants(View view)
        {
            // Children is read by reflection because it is not public on View.
            var children = (IReadOnlyList<View>)typeof(View).GetProperty("Children", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            // Prepend places each child before its own descendants, so views come out in
            // pre-order.
            return children.SelectMany(c => Descendants(c).Prepend(c));
        }
    }
}
