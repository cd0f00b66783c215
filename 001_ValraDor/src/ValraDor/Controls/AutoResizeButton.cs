/*
 * Shrinks or grows a button's text so it fits the space left inside its compound padding. Changes
 * to the text, bounds, line limit, size bounds or cache setting lead to AdjustTextSize.
 * AdjustTextSize stores the available width and height, then runs a binary search between the
 * minimum and maximum sizes. Each probe goes through TestSize, which lays the text out at the
 * candidate size and reports whether it fits. The found size is applied in pixels and may be
 * cached by text length, and the cache is cleared when the bounds or the maximum size change.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Widget;
using Debug = System.Diagnostics.Debug;

namespace ValraDor.Controls
{
    public class AutoResizeButton : Button
    {
        // Maximum text size for this text view
        private float mMaxTextSize = 1000f;

        // Line spacing multiplier
        private float mSpacingMult = 1.0f;

        // Measured bounds of the text
        private readonly RectF mTextRect = new RectF();

        // Additional line spacing
        private float mSpacingAdd;
        // Available space for text to be populated
        private RectF mAvailableSpaceRect;
        // Cached sizes for text
        private SparseIntArray mTextCachedSizes;
        /// <summary>
        /// Separate paint used for trial measurements, so probing candidate sizes does not alter
        /// the paint that draws the button.
        /// </summary>
        private TextPaint mPaint;
        /// <summary>
        /// Lower bound of the size search; its integer part is where the search starts.
        /// </summary>
        private float mMinTextSize = 5f;
        // width of the text view
        private int mWidthLimit;
        // Whether computed text sizes are cached
        private bool mEnableSizeCache = true;
        /// <summary>
        /// Marks an unlimited line count; a MaxLines of 0 read in Initialize is mapped to this
        /// value as well.
        /// </summary>
        private const int NoLineLimit = -1;
        // Number of lines e.g 1 or 2 or 3 etc, no line limit by default
        private int mMaxLines;

        // Determines whether re-adjusting has to be done
        private bool mInitiallized;

        /// <summary>
        /// Every constructor ends in Initialize, so the paint copy, cache and event hooks exist
        /// before any adjustment.
        /// </summary>
        public AutoResizeButton(Context context)
          : base(context)
        {
            Initialize();
        }

        public AutoResizeButton(Context context, IAttributeSet attrs)
          : base(context, attrs)
        {
            Initialize();
        }

        public AutoResizeButton(Context context, IAttributeSet attrs, int defStyleAttr)
          : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        /// <summary>
        /// Function test size of incoming text on the given available space
        /// </summary>
        public int TestSize(int suggestedSize, RectF availableSPace)
        {
            // The candidate size goes only to the trial paint; the method returns -1 when the text
            // fits availableSPace and 1 when it does not, never 0.
            mPaint.TextSize = suggestedSize;
            string text = Text;

            if (GetMaxLines() == 1)
            {
                // With one line, the height is one font spacing and the width is the unwrapped
                // text width.
                mTextRect.Bottom = mPaint.FontSpacing;
                mTextRect.Right = mPaint.MeasureText(text);
            }else
            {
                // Wraps at mWidthLimit, so AdjustTextSize must have set it from the measured width
                // before this runs.
                var mStaticLayout = new StaticLayout(text, mPaint, mWidthLimit, Layout.Alignment.AlignNormal, mSpacingMult, mSpacingAdd, true);
                // check for max line
                if (GetMaxLines() != -1 && mStaticLayout.LineCount > GetMaxLines())
                {
                    // Too many lines counts as too big, without measuring further.
                    return 1;
                }

                mTextRect.Bottom = mStaticLayout.Height;
                // The widest wrapped line becomes the text width, truncated to whole pixels.
                var temp = -1;
                for (var i = 0; i < mStaticLayout.LineCount; i++)
                {
                    if (temp < mStaticLayout.GetLineWidth(i))
                        temp = (int)mStaticLayout.GetLineWidth(i);
                }
                mTextRect.Right = temp;
            }

            // Both rects start at the origin, so Contains compares width and height only.
            mTextRect.OffsetTo(0, 0);
            if (availableSPace.Contains(mTextRect))
            {
                return -1;
            }
            return 1;
        }

        private void Initialize()
        {
            // The paint and MaxLines are read once here; later line changes reach mMaxLines only
            // through the setters below.
            mPaint = new TextPaint(Paint);
            mMaxLines = this.MaxLines;
            mAvailableSpaceRect = new RectF();
            mTextCachedSizes = new SparseIntArray();


            if (mMaxLines == 0)
                mMaxLines = -1;

            TextChanged += AutoResizeTextView_TextChanged;
            LayoutChange += AutoResizeTextView_LayoutChange;
            // Set last: AdjustTextSize returns early until this is true, so no resize runs before
            // the fields above exist.
            mInitiallized = true;
        }

        private void AutoResizeTextView_LayoutChange(object sender, LayoutChangeEventArgs e)
        {
            // Cached sizes belong to the old space, so they are dropped on every layout pass, even
            // when the bounds stay the same.
            mTextCachedSizes.Clear();
            // only need to adjust when width and height are changing
            if (e.Left != e.OldLeft || e.Right != e.OldRight || e.Top != e.OldTop || e.Bottom != e.OldBottom)
            {
                ReAdjust();
            }
        }

        private void AutoResizeTextView_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReAdjust();
        }

        public void SetText(string text, TextView.BufferType type)
        {
            base.SetText(text, type);
            AdjustTextSize(text);
        }

        public void SetTextSize(float size)
        {
            // Stores only the search's upper bound; the shown size still comes from the search, so
            // stale cached sizes are cleared first.
            mMaxTextSize = size;
            mTextCachedSizes.Clear();
            AdjustTextSize(Text);
        }

        public void SetMaxLines(int maxlines)
        {
            base.SetMaxLines(maxlines);
            mMaxLines = maxlines;
            ReAdjust();
        }

        public int GetMaxLines()
        {
            return mMaxLines;
        }

        public void SetSingleLine()
        {
            base.SetSingleLine();
            mMaxLines = 1;
            ReAdjust();
        }

        public void SetSingleLine(bool singleLine)
        {
            base.SetSingleLine(singleLine);
            // Turning single line off removes the limit rather than restoring an earlier line
            // count.
            mMaxLines = singleLine ? 1 : NoLineLimit;
            ReAdjust();
        }

        public void SetLines(int lines)
        {
            base.SetLines(lines);
            mMaxLines = lines;
            ReAdjust();
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            // Converts the size from the given unit into pixels using the view's resources, or the
            // system's when there is no context; e.g. 20 sp at a scaled density of 2 gives 40.
            mMaxTextSize = TypedValue.ApplyDimension(unit, size, (Context?.Resources ?? Android.Content.Res.Resources.System).DisplayMetrics);
            mTextCachedSizes.Clear();
            AdjustTextSize(Text);
        }

        public void SetLineSpacing(float add, float mult)
        {
            base.SetLineSpacing(add, mult);
            // Stored for TestSize's multi-line layout; no resize runs here, so the new spacing
            // counts from the next adjustment.
            mSpacingMult = mult;
            mSpacingAdd = add;
        }

        public void SetMinTextSize(float minTextSize)
        {
            mMinTextSize = minTextSize;
            ReAdjust();
        }

        private void ReAdjust()
        {
            AdjustTextSize(Text);
        }

        private void AdjustTextSize(string text)
        {
            if (!mInitiallized)
            {
                return;
            }
            var startSize = (int)mMinTextSize;
            // Space inside the compound padding; before the first measure pass the measured sizes
            // are 0, so these limits can be zero or negative.
            var heightLimit = MeasuredHeight - CompoundPaddingBottom - CompoundPaddingTop;
            mWidthLimit = MeasuredWidth - CompoundPaddingLeft - CompoundPaddingRight;
            mAvailableSpaceRect.Right = mWidthLimit;
            mAvailableSpaceRect.Bottom = heightLimit;
            base.SetTextSize(ComplexUnitType.Px, EfficientTextSizeSearch(startSize, (int)mMaxTextSize, mAvailableSpaceRect));
        }

        public void EnableSizeCache(bool enable)
        {
            mEnableSizeCache = enable;
            mTextCachedSizes.Clear();
            AdjustTextSize(Text);
        }

        private int EfficientTextSizeSearch(int start, int end, RectF availableSpace)
        {
            // With caching off, every call reruns the full search.
            if (!mEnableSizeCache)
            {
                return BinarySearch(start, end, this, availableSpace);
            }

            // The key is the text length only, so two texts of equal length share one cached size;
            // a null text uses key 0.
            var key = Text?.Length ?? 0;
            var size = mTextCachedSizes.Get(key);
            // SparseIntArray.Get yields 0 for a missing key, so 0 means not cached.
            if (size != 0)
            {
                return size;
            }

            size = BinarySearch(start, end, this, availableSpace);
            mTextCachedSizes.Put(key, size);
            return size;
        }

        private int BinarySearch(int start, int end, AutoResizeButton textView, RectF availableSpace)
        {
            var loStart = start;
            var oldLowStart = start;
            // The search covers start to end - 1; e.g. start 5 and end 8 give probes between 5 and
            // 7.
            var hiEnd = end - 1;
            var mid = 0;
            while (oldLowStart <= hiEnd)
            {
                // Addition binds tighter than the shift, so this is (low + high) / 2.
                mid = oldLowStart + hiEnd >> 1;
                var midValCmp = textView.TestSize(mid, availableSpace);
                // A fit keeps the previous low as the fallback answer and searches above mid.
                if (midValCmp < 0)
                {
                    loStart = oldLowStart;
                    oldLowStart = mid + 1;
                    continue;
                }

                // Too big: the ceiling drops below mid and also becomes the fallback answer.
                if (midValCmp > 0)
                {
                    hiEnd = mid - 1;
                    loStart = hiEnd;
                    continue;
                }

                return mid;
            }
            // Trace with start 5, end 8 and sizes up to 6 fitting: mid 6 fits, so low becomes 7;
            // mid 7 fails, so high and the fallback become 6; the loop ends and 6 is returned.
            return loStart;
        }
    }
}
