/*
 * Base class for the app's fragments. It supplies the controller, maps option menu items to a
 * numbered next action, forwards activity results to the hosting ActivityBase and turns touch
 * gestures into swipe callbacks. Subclasses override GetViewId, and a view id of 0 disables menu
 * handling. The itemWeiter, itemUeberpr and itemMangel items call DoOnNext with 0, 1 and 4, and
 * its default passes the view id, that number and IsDetailFragment to Ctrl.DoNext. Touches go to
 * an injected listener when one is set; otherwise they are measured between Down and Up and
 * classified as swipes.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AlvaDor.Engine;
using AlvaDor.Views.Adapter;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.GZip;
using JALVORO.Controller;
using Math = System.Math;

namespace AlvaDor.Views;

public class FragmentBase : Fragment, View.IOnTouchListener
{
    private const int KO_THRESHHOLD = 200;

    private ControllerMobile ctrl;

    protected bool NextTouched;

    private View.IOnTouchListener touchListener;

    private float touchX;

    private float touchY;

    public bool IsDetailFragment { get; set; }

    /// <summary>
    /// The controller is resolved lazily on first access from the application object, which must
    /// implement IChimApplication. The fragment must be attached by then, because Activity is read.
    /// </summary>
    public ControllerMobile Ctrl => ctrl ?? (ctrl = ((IChimApplication)Activity.Application).GetController());

    protected virtual int GetViewId()
    {
        return 0;
    }

    protected virtual BriteDor.AdapterHostInfo GetHostInfo()
    {
        return new BriteDor.AdapterHostInfo(Activity, GetViewId(), IsDetailFragment);
    }

    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
    {
        base.OnCreateOptionsMenu(menu, inflater);
        // The next menu is inflated only when no itemWeiter entry exists yet, so the item is not
        // added twice when another fragment or the activity has already put it in the menu.
        if (menu.FindItem(Resource.Id.itemWeiter) == null)
        {
            inflater.Inflate(Resource.Layout.MenuNext, menu);
        }
    }

    public bool DoActivityOptionSelected(IMenuItem item)
    {
        return OnOptionsItemSelected(item);
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
        // A view id of 0 means the fragment has no next action, so no item is handled.
        if (GetViewId() == 0)
        {
            return false;
        }

        if (item.ItemId == Resource.Id.itemWeiter)
        {
            return DoOnNext(0);
        }

        if (item.ItemId == Resource.Id.itemUeberpr)
        {
            return DoOnNext(1);
        }

        if (item.ItemId == Resource.Id.itemMangel)
        {
            return DoOnNext(4);
        }

        return false;
    }

    protected virtual bool DoOnNext(int subTyp)
    {
        return Ctrl.DoNext(GetViewId(), subTyp, IsDetailFragment);
    }

    [Obsolete("deprecated")]
    public override void OnActivityResult(int requestCode, int resultCode, Intent data)
    {
        base.OnActivityResult(requestCode, resultCode, data);
        // Maps the raw code to Result: -1 becomes Ok, 0 becomes Canceled and every other value
        // becomes FirstUser, so custom result codes lose their exact value. The hosting activity
        // must be an ActivityBase for the cast below.
        Android.App.Result q = ((resultCode != -1) ? ((resultCode != 0) ? Android.App.Result.FirstUser : Android.App.Result.Canceled) : Android.App.Result.Ok);
        ((ActivityBase)Activity).OnFragmentResult(requestCode, q, data);
    }

    public void SetOnTouchListener(View.IOnTouchListener listener)
    {
        touchListener = listener;
    }

    protected virtual bool DoOnSwipeUp(View view)
    {
        return false;
    }

    protected virtual bool DoOnSwipeDown(View view)
    {
        return false;
    }

    protected virtual bool DoOnSwipeLeft(View view)
    {
        return true;
    }

    protected virtual bool DoOnSwipeRight(View view)
    {
        return false;
    }

    public bool OnTouch(View v, MotionEvent e)
    {
        // An injected listener takes over completely, and the swipe detection below then never
        // runs.
        if (touchListener != null)
        {
            return touchListener.OnTouch(v, e);
        }

        switch (e.Action)
        {
            case MotionEventActions.Down:
                touchX = e.GetX();
                touchY = e.GetY();
                break;
            case MotionEventActions.Up:
            {
                // The larger of the horizontal and vertical distance picks the axis, and a swipe
                // on that axis needs more than 200 pixels. For example, Down at (100,300) and Up
                // at (350,320) gives dx 250 and dy 20, which calls DoOnSwipeRight.
                if (Math.Abs(e.GetX() - touchX) > Math.Abs(e.GetY() - touchY))
                {
                    if (e.GetX() - touchX > 200f)
                    {
                        DoOnSwipeRight(v);
                    }

                    if (e.GetX() - touchX < -200f)
                    {
                        DoOnSwipeLeft(v);
                    }
                }
                else
                {
                    if (e.GetY() - touchY > 200f)
                    {
                        DoOnSwipeDown(v);
                    }

                    if (e.GetY() - touchY < -200f)
                    {
                        DoOnSwipeUp(v);
                    }
                }

                break;
            }
        }

        // Every event is consumed, including Down, so the view keeps receiving the gesture through
        // Up. The return values of the swipe handlers are ignored.
        return true;
    }
}
