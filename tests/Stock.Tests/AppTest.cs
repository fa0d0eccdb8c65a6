using System;
using System.IO;
using System.Linq;
using Frame;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Stock.Tests
{
    /// <summary>
    /// Starts App on the stand-in host with an empty database of its own; what the host prints
    /// (alerts, opened addresses) is kept in Output.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        private readonly TextWriter _console = Console.Out;
        protected readonly StringWriter Output = new StringWriter();
        protected readonly App App;

        protected AppTest()
        {
            Console.SetOut(Output);
            App = PhoneHost.Program.Start();
            global_Set.Instance.NowDatabaseName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3");
            global_Set.Instance.InterNetNotes.Clear();
        }

        public void Dispose()
        {
            Console.SetOut(_console);
        }

        protected Page Top => App.MainPage.Navigation.NavigationStack.Last();

        protected void OpenMenu(string text)
        {
            Click(Find<Button>(App.MainPage.Navigation.NavigationStack[0], b => b.Text == text));
        }

        protected static void Click(Button button)
        {
            ((IButtonController)button).SendClicked();
        }

        protected static Button Button(Element root, string text)
        {
            return Find<Button>(root, b => b.Text == text);
        }

        /// <summary>The first element below root, root included, of type T that matches.</summary>
        protected static T Find<T>(Element root, Func<T, bool> match = null) where T : Element
        {
            if (root is T found && (match == null || match(found))) return found;
            return ((IElementController)root).LogicalChildren.Select(child => Find(child, match)).FirstOrDefault(x => x != null);
        }

        /// <summary>The view model of the dialog shown in a title bar.</summary>
        protected static T Dialog<T>(TopTitleButtonView titleView)
        {
            return (T)Find<ContentView>(titleView, v => v.BindingContext is T).BindingContext;
        }

        /// <summary>The cell a list makes for its index-th item.</summary>
        protected static Cell Row(ListView list, int index)
        {
            return ((ITemplatedItemsView<Cell>)list).TemplatedItems[index];
        }

        protected static void Tap(ListView list, int index)
        {
            var cell = (TextCell)Row(list, index);
            cell.Command.Execute(cell.CommandParameter);
        }
    }
}
