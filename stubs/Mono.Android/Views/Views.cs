// Stand-in for the Android host (Mono.Android): android.view views, view groups and the layout inflater.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views {

	public enum ViewStates {
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public class View : Java.Lang.Object {
		internal ViewGroup Parent;

		public View (Context context) { Context = context; }

		public Context Context { get; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Selected { get; set; }
		public string ContentDescription { get; set; }
		public Drawable Background { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public event EventHandler Click;
		public event EventHandler<FocusChangeEventArgs> FocusChange;

		public bool HasFocus => Context is Activity a && a.Focused == this;

		/// <summary>
		/// This always sets focus and returns true, whatever the view's visibility or focusability.
		/// Android's requestFocus returns false for a view that cannot take focus.
		/// </summary>
		public bool RequestFocus ()
		{
			(Context as Activity)?.SetFocus (this);
			return true;
		}

		public void SetBackgroundResource (int resid) => Background = Context.Host.Res.Drawable (resid);
		public void SetBackgroundColor (Color color) => Background = new Drawable { Name = color.ToString () };
		public void Invalidate () { }

		public virtual View FindViewById (int id) => id != 0 && Id == id ? this : null;
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);

		public bool PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
			return Click != null;
		}

		internal bool Clickable => Click != null;
		internal bool Shown => Visibility == ViewStates.Visible && (Parent == null || Parent.Shown);
		internal void RaiseFocusChange (bool hasFocus) => FocusChange?.Invoke (this, new FocusChangeEventArgs (hasFocus));

		/// <summary>This view's part of the screen print (besides its id and type).</summary>
		protected internal virtual string Describe ()
		{
			var s = "";
			if (Background is AnimationDrawable || Background is GradientDrawable)
				s += " bg=" + Background.Describe ();
			if (LayoutParameters is Android.Widget.LinearLayout.LayoutParams lp && lp.Weight > 0)
				s += " weight=" + lp.Weight;
			if (Selected)
				s += " (selected)";
			return s;
		}

		public class FocusChangeEventArgs : EventArgs {
			public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}
	}

	public class ViewGroup : View {
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;

		/// <summary>
		/// A child that already has a parent is added anyway, and only its Parent field moves, so
		/// it can be listed under two groups. Android throws IllegalStateException until the old
		/// parent removes the child.
		/// </summary>
		public void AddView (View child)
		{
			children.Add (child);
			child.Parent = this;
		}

		public void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		public void RemoveAllViews ()
		{
			foreach (var c in children.ToArray ())
				RemoveView (c);
		}

		public override View FindViewById (int id)
		{
			var found = base.FindViewById (id);
			for (int n = 0; found == null && n < children.Count; n++)
				found = children [n].FindViewById (id);
			return found;
		}

		public class LayoutParams : Java.Lang.Object {
			public const int MatchParent = -1, WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}
	}

	public class LayoutInflater : Java.Lang.Object {
		readonly Context context;
		internal LayoutInflater (Context context) { this.context = context; }

		/// <summary>Builds the views of the app's layout XML; with attachToRoot the tree is added to root and root returned.</summary>
		public View Inflate (int resource, ViewGroup root, bool attachToRoot) => Context.Host.Res.Inflate (context, resource, root, attachToRoot);
		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);
	}
}
