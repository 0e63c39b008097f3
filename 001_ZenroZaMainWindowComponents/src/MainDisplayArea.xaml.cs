using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ZenroZa.Classes;
using ZenroZa.Classes.Common;
using ZenroZa.Classes.DataClasses;
using ZenroZa.Displays;
using ZenroZa.Displays.ImageDisplay;
using ZenroZa.Displays.PowerPointDisplay;
using ZenroZa.Displays.SongDisplay;
using ZenroZa.Displays.SongEditor;
using ZenroZa.Views.Main.Components;
using Point = System.Windows.Point;

namespace ZenroZa.MainWindowComponents {
	/// <summary>
	///     Interaction logic for MainDisplayArea.xaml
	/// </summary>
	/// <remarks>
	///     I decided to use another class to hold all the logic for handling the current presentation. It got to the point where
	///     the MainWindow just had
	///     too much and it was better to encapsulate all the logic here. It also makes it easier to create a preview monitor for
	///     people who have more than 2
	///     monitors (basically encapsulation where I didn't have it before). You do have to be much more careful about where and
	///     when to check if this is on
	///     a Preview or projection display.
	/// </remarks>
	internal partial class MainDisplayArea {
		private PlaylistItemChangedEventArgs lastPlaylistChange;
		private Point? originalPosition;

		public MainDisplayArea() {
			InitializeComponent();

			// Subscriptions wait for the main window's Loaded event, because the handler reads
			// IsLive and IsPreview, which markup sets only after this constructor runs.
			MainWindow.instance.Loaded += instance_Loaded;
		}

		[Browsable(true)]
		public bool IsLive { get; set; }

		[Browsable(true)]
		public bool IsPreview { get; set; }

		public List<SongPresentation> SongPresentations {
			get { return mainPanel.Children.OfType<SongPresentation>().ToList(); }
		}


		#region Events

		[Browsable(true)]
		public event EventHandler<PresenterAddedEventArgs> PresenterAdded;
		[Browsable(true)]
		public event EventHandler<PresenterAddedEventArgs> PresenterRemoved;

		#endregion

		/// <summary>
		/// Searches the second display area when PreviewMode is on and the main one otherwise, on
		/// the GUI thread. Returns null if no presentation of type T has that IdString.
		/// </summary>
		public static T FindPresentation<T>(string idString) where T : PresentationControl {
			return
				DispatcherHelper.InvokeInGuiThread(
					() =>
						(Common.TestSettings.Default.PreviewMode
							? MainWindow.instance.MainDisplayArea2
							: MainWindow.instance.MainDisplayArea).mainPanel.Children.OfType<T>()
							.FirstOrDefault(a => a.PlaylistItem.IdString == idString), DispatcherPriority.Normal);
		}


		public void ClearPresentations() {
			// Every child must implement IPresentation, or this cast throws. Each one is disposed
			// before being dropped from the panel.
			foreach (IPresentation presenter in mainPanel.Children) {
				presenter.Dispose();
			}
			mainPanel.Children.Clear();
		}

		public object GetActivePresenter() {
			return mainPanel.Children.OfType<PresentationControl>().Where(p => p.IsActive).FirstOrDefault();
		}


		public SongPresentation GetActiveSongPresentation() {
			// The active song is the first visible one; this returns null if none is visible.
			return mainPanel.Children.OfType<SongPresentation>().Where(p => p.Visibility == Visibility.Visible).FirstOrDefault();
		}

		public void ShowItem(PlaylistItemChangedEventArgs e) {
			lastPlaylistChange = e;
			var visible = e.Visible;
			var selectedItem = e.SelectedItem;

			// Nothing is shown while this control itself is not visible, though the change is
			// still kept in lastPlaylistChange.
			if (Visibility == Visibility.Visible && e != null) {
				ShowOrHideItem(visible, selectedItem);
			}
		}

		//Adds the given playlistItem and returns it as a Presentation if one was created
		internal IPresentation AddItem(PlaylistItem playlistItem) {
			IPresentation result = null;
			if (playlistItem != null) {
				if (playlistItem.PlaylistSong != null) {
					//Handle songs
					var newSongPresentation = new SongPresentation(playlistItem, IsPreview, false);
					AddPresenter(newSongPresentation);
					result = newSongPresentation;
				}
				else if (playlistItem.MediaItem != null) {
					//Handle Media
					if (playlistItem.MediaItem.Type == MediaItem.MediaType.Video ||
					    playlistItem.MediaItem.Type == MediaItem.MediaType.Reference ||
					    playlistItem.MediaItem.Type == MediaItem.MediaType.YouTube) {
						var newVideo = new WinVideoPresentation(IsLive, IsPreview,
							playlistItem.MediaItem.Type == MediaItem.MediaType.YouTube, playlistItem);
						AddPresenter(newVideo);
						result = newVideo;
					}
					else if (playlistItem.MediaItem.Type == MediaItem.MediaType.Image) {
						var newImage = new ImagePresentation(IsLive, false, IsPreview, playlistItem);
						AddPresenter(newImage);
						result = newImage;
					}
					else if (playlistItem.MediaItem.Type == MediaItem.MediaType.PowerPoint) {
						var newPresenterView = new PresenterView(playlistItem, IsLive);
						AddPresenter(newPresenterView);
						result = newPresenterView;
					}
				}
			}

			return result;
		}


		private void AddPresenter(PresentationControl newPresenter) {
			// New presenters start hidden; ShowOrHideItem decides whether to show them.
			newPresenter.Visibility = Visibility.Hidden;
			mainPanel.Children.Add(newPresenter);
			if (PresenterAdded != null) {
				PresenterAdded(this, new PresenterAddedEventArgs {
					PresentationType = newPresenter.GetType(),
					Presenter = newPresenter
				});
			}
		}

		private void AssignControlEvent() {
			//because we automatically create a new instance upon going live, we need to detect the opposite case
			if (IsPreview) {
				return;
			}
			MainWindow.instance.PlaylistMenu.SelectionChanged += PlaylistMenu_SelectionChanged;
			MainWindow.instance.PlaylistMenu.ItemRemoved += PlaylistMenu_ItemRemoved;
			MainWindow.instance.PlaylistMenu.PlaylistCleared += PlaylistMenu_PlaylistCleared;
			MainWindow.instance.PlaylistMenu.PreloadItem += PlaylistMenu_PreloadItem;
		}

		private void GoLiveControls_SentToLive(object sender, PlaylistItemChangedEventArgs e) {
			ShowItem(e);
		}

		#region PlaylistMenu Events

		private void PlaylistMenu_ItemRemoved(object sender, ItemRemovedEventArgs e) {
			if (e.RemovedItem != null) {
				RemoveItem(e.RemovedItem);
			}
		}

		private void PlaylistMenu_PlaylistCleared(object sender, EventArgs e) {
			ClearPresentations();
		}

		private void PlaylistMenu_PreloadItem(object sender, PlaylistItemChangedEventArgs e) {
			// Runs on a non-live area, or on the live area only when PreviewMode is on and
			// ControlProjector is off.
			if (!IsLive || (IsLive && Common.TestSettings.Default.PreviewMode && !Common.TestSettings.Default.ControlProjector)) {
				// A preload never shows anything. An existing presentation is left as it is, and a
				// new one stays hidden.
				ShowOrHideItem(false, e.SelectedItem, true);
			}
		}

		//Hide the currently showing item, then either make the new item visible if already exists, or create the new item and make it visible
		//Don't need to hide in preview because we never actually show things in preview.
		private void PlaylistMenu_SelectionChanged(object sender, PlaylistItemChangedEventArgs e) {
			// An index of -1 means nothing is selected, so nothing changes.
			if (e.SelectedIndex != -1) {
				//Don't push it in preview
				if (!IsLive || (IsLive && Common.TestSettings.Default.PreviewMode && !Common.TestSettings.Default.ControlProjector)) {
					ShowItem(e);
				}
			}
		}

		#endregion

		private void RemoveItem(PlaylistItem itemToRemove) {
			// This matches by reference and removes only the first presentation found for the
			// item.
			var toRemove = mainPanel.Children.OfType<PresentationControl>().Where(a => a.PlaylistItem == itemToRemove).FirstOrDefault();

			if (toRemove != null) {
				toRemove.Dispose();
				mainPanel.Children.Remove(toRemove);
			}
		}

		private void ShowOrHideItem(bool show, PlaylistItem selectedItem, bool preload = false) {
			if (show) {
				//Loop through every Presentation in the display area and hide all of them
				foreach (PresentationControl presentation in mainPanel.Children) {
					presentation.Hide();
				}
			}

			//Look for the current PlaylistItem in the display area
			var currentPresentation =
				mainPanel.Children.OfType<PresentationControl>().Where(a => a.PlaylistItem.Equals(selectedItem)).FirstOrDefault();

			if (currentPresentation != null) {
				if (!preload) {
					if (show) {
						currentPresentation.Show();
					}
					else {
						currentPresentation.Hide();
					}
				}
			}
			else //If it doesn't exist, then just create a new instance of it
			{
				var newPresentation = AddItem(selectedItem);
				// When preloading, the new presentation stays in the hidden state AddPresenter
				// gave it.
				if (newPresentation != null && !preload) {
					if (show) {
						newPresentation.Show();
					}
					else {
						newPresentation.Hide();
					}
				}
			}
		}

		private void instance_Loaded(object sender, RoutedEventArgs e) {
			//Assign events
			AssignControlEvent();

			if (IsLive) {
				MainWindow.instance.GoLiveControls.SentToLive += GoLiveControls_SentToLive;
			}
		}

		private void mainPanel_MouseMove(object sender, MouseEventArgs e) {
			if (Common.TestSettings.Default.PreviewMode) {
				return;
			}

			if (Common.TestSettings.Default.EditMode) {
				return;
			}

			// While the song order is being dragged, no swipe start is recorded, so the drag
			// cannot change songs.
			if (MainWindow.instance.CurrentSong != null && MainWindow.instance.CurrentSong.SongOrderControl.IsDragging) {
				return;
			}

			if (Mouse.LeftButton == MouseButtonState.Pressed) {
				// Only the first move with the left button down sets the swipe start. Any move
				// without the button clears it.
				if (originalPosition == null) {
					originalPosition = Mouse.GetPosition(this);
				}
			}
			else {
				originalPosition = null;
			}
		}

		private void mainPanel_MouseUp(object sender, MouseButtonEventArgs e) {
			if (originalPosition != null) {
				if (SongEditorHelpers.ChordMover.IsDragging) {
					return;
				}

				var newPosition = Mouse.GetPosition(this);
				// Using 50, to make sure the swipe is obvious
				if (newPosition.X < originalPosition.Value.X - 50) {
					MenuBar.SelectNextSong();
				}
				else if (newPosition.X > originalPosition.Value.X + 50) {
					MenuBar.SelectPreviousSong();
				}

				// Cleared so the next press starts a new swipe.
				originalPosition = null;
			}
		}
	}
}
