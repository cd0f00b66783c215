/*
 * Repeats an action while a view is held down. The action runs once on press, runs again after an
 * initial delay, and then repeats at an interval that shrinks toward a fast floor. A single
 * Runnable that wraps Click is posted to an Android Handler. Each Click reposts it, so repetition
 * stops only when the callbacks are removed: on release, on cancel, or when the finger moves off
 * the view.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;

using Java.Lang;

using System;

namespace WirelessOneDroid.Events
{
    public class TouchOrHoldHandler : Java.Lang.Object, View.IOnTouchListener
    {
        private readonly Handler handler = new Handler();
        private readonly IRunnable handlerRunnable;
        private readonly Action onClickAction;
        private readonly int fastInterval;
        private readonly int initialInterval;
        private readonly int normalInterval;
        private int interval;

        public TouchOrHoldHandler(int iInterval, int nInterval, int fInterval, Action action)
        {
            initialInterval = iInterval;
            normalInterval = nInterval;
            interval = nInterval;
            fastInterval = fInterval;

            onClickAction = action;

            handlerRunnable = new Java.Lang.Runnable(new Action(Click));
        }

        public void Click()
        {
            // Each repeat cuts the delay by a tenth of the gap between the normal and fast
            // intervals. For example, normal 500 and fast 100 give steps of 40 (460, 420, …),
            // which reach 100 after ten repeats, and Max holds it there. Integer division makes
            // the step 0 when the gap is under 10.
            interval -= (normalInterval - fastInterval) / 10;
            interval = System.Math.Max(interval, fastInterval);

            // Reposting before running the action keeps the chain alive until RemoveCallbacks
            // breaks it.
            handler.PostDelayed(handlerRunnable, interval);
            onClickAction();
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // Resetting the interval and dropping any pending repeat makes each new press
                    // start again at normal speed.
                    interval = normalInterval;
                    handler.RemoveCallbacks(handlerRunnable);
                    handler.PostDelayed(handlerRunnable, initialInterval);
                    v.Pressed = true;
                    onClickAction();
                    return true;

                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    v.Pressed = false;
                    handler.RemoveCallbacks(handlerRunnable);
                    return true;

                case MotionEventActions.Move:
                    var outRamt = new Rect();
                    v.GetHitRect(outRamt);

                    // GetHitRect gives the rectangle in parent coordinates while GetX/GetY are
                    // relative to the view, so the view's Left/Top offset is added before the
                    // test.
                    var x = e.GetX() + v.Left;
                    var y = e.GetY() + v.Top;

                    if (outRamt.Contains((int)x, (int)y))
                    {
                        return true;
                    }
                    else
                    {
                        v.Pressed = false;
                        handler.RemoveCallbacks(handlerRunnable);
                        return true;
                    }

                // Any other action returns false, leaving the event unconsumed.
                default:
                    break;
            }

            return false;
        }
    }
}
