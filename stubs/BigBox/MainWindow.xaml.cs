// Stand-in for BigBox: selects a game, hands it to every theme element and routes Left and Right.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Unbroken.LaunchBox.Plugins;

namespace BigBox
{
    public partial class MainWindow : Window
    {
        private List<Game> Games;
        private int Selected;
        private List<IBigBoxThemeElementPlugin> Elements;

        public MainWindow(List<Game> games)
        {
            InitializeComponent();
            Games = games;
            Elements = View.Children.OfType<IBigBoxThemeElementPlugin>().ToList();
            // StarRating builds its stars on Loaded, so the first game is selected once the window
            // has rendered.
            ContentRendered += (sender, e) => Select(0);
            KeyDown += WindowKeyDown;
        }

        private void Select(int index)
        {
            Selected = index;
            foreach (IBigBoxThemeElementPlugin element in Elements)
            {
                element.OnSelectionChanged(FilterType.None, null, null, null, null, Games[Selected]);
            }
        }

        /// <summary>
        /// Each element is asked first; when none handles the key, the previous or next game is
        /// selected.
        /// </summary>
        private void WindowKeyDown(object sender, KeyEventArgs e)
        {
            Func<IBigBoxThemeElementPlugin, bool> ask;
            int step;
            if (e.Key == Key.Left)
            {
                ask = element => element.OnLeft(false);
                step = -1;
            }
            else if (e.Key == Key.Right)
            {
                ask = element => element.OnRight(false);
                step = 1;
            }
            else
            {
                return;
            }
            if (!Elements.Select(ask).ToList().Contains(true))
            {
                Select((Selected + step + Games.Count) % Games.Count);
            }
        }
    }
}
