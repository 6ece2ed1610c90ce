// Stand-in for the Android platform (Android.App.AlertDialog): no Android runs here; when first shown it lays out its
// title, message, custom view and buttons (neutral, negative, positive) with the platform's ids; a button's click
// calls its handler and dismisses the dialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public partial class AlertDialog : Dialog
    {
        /// <summary>
        /// The dialog keeps its title, message, view and buttons in fields until the first Show
        /// builds the panel from them; after that, SetTitle and SetMessage also update the shown
        /// text views, hiding a view whose text is empty. The Builder collects the same settings
        /// and copies them into a new dialog in Create.
        /// </summary>
        readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        string title;
        string message;
        View view;
        TextView titleView;
        TextView messageView;

        protected AlertDialog(Context context) : base(context)
        {
        }

        public void SetTitle(string title)
        {
            this.title = title;
            if (titleView != null) Show(titleView, title);
        }

        public void SetMessage(string message)
        {
            this.message = message;
            if (messageView != null) Show(messageView, message);
        }

        public void SetView(View view) => this.view = view;

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => buttons[whichButton] = (text, handler);

        public override void Show()
        {
            if (titleView == null) Window.SetContentView(CreatePanel());
            base.Show();
        }

        LinearLayout CreatePanel()
        {
            var panel = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            titleView = new TextView(Context) { Id = Android.Resource.Id.Title };
            messageView = new TextView(Context) { Id = Android.Resource.Id.Message };
            Show(titleView, title);
            Show(messageView, message);
            panel.AddView(titleView);
            panel.AddView(messageView);
            if (view != null)
            {
                var custom = new FrameLayout(Context) { Id = Android.Resource.Id.Custom };
                custom.AddView(view);
                panel.AddView(custom);
            }
            foreach (var (which, id) in new[] { (DialogButtonType.Neutral, Android.Resource.Id.Button3), (DialogButtonType.Negative, Android.Resource.Id.Button2), (DialogButtonType.Positive, Android.Resource.Id.Button1) })
            {
                if (!buttons.TryGetValue((int)which, out var button)) continue;
                var buttonView = new Button(Context) { Id = id, Text = button.Text };
                buttonView.Click += (sender, e) =>
                {
                    button.Handler?.Invoke(this, new DialogClickEventArgs((int)which));
                    Dismiss();
                };
                panel.AddView(buttonView);
            }
            return panel;
        }

        static void Show(TextView textView, string text)
        {
            textView.Text = text ?? "";
            textView.Visibility = string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible;
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
            string title;
            string message;
            View view;
            bool cancelable = true;

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                this.view = view;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons[(int)DialogButtonType.Positive] = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons[(int)DialogButtonType.Negative] = (text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                dialog.SetTitle(title);
                dialog.SetMessage(message);
                dialog.SetView(view);
                foreach (var button in buttons) dialog.SetButton(button.Key, button.Value.Text, button.Value.Handler);
                dialog.SetCancelable(cancelable);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
