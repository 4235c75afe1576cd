using UnityEngine;

/// <summary>
/// Sizer used for creating simple layouts.
/// Sizers make it simple to create layouts that are flexible with ui item content.
/// e.g. Build Menu needs to have two rows of buttons, but the images / content of the buttons have different sizes.
/// 
/// This sizer can create a row or column of ui items. Using the bounds of each item, it will determine the optimal sizes of them all.
/// 
/// It is recommended that you store the output somewhere and only refresh when required.
/// Lots of calls to Refresh() might make this quite inefficient.
///
/// Inner size will return the bounds of all the items.
///
/// Certain layout items may have bounds that you don't want to take into account - use FixedSize in this case.
/// </summary>
[AddComponentMenu("2D Toolkit/UI/Core/tk2dUILayoutContainerSizer")]
public class tk2dUILayoutContainerSizer : tk2dUILayoutContainer
{
    /// <summary>
    /// If this is enabled, the sizer will horizontally separate the items.
    /// </summary>
    public bool horizontal = false;

    /// <summary>
    /// Spacing between the components on the row or column.
    /// </summary>
    public float spacing = 0.0f;

    /// <summary>
    /// Margin applied to both sides of the layout
    /// </summary>
    public Vector2 margin = Vector2.zero;

    /// <summary>
    /// Expand orthogonal to the layout direction (e.g. default layout is horizontal so expand vertically)
    /// </summary>
    public bool expand = true;

    /// <summary>
    /// Splits the space inside the margins along the layout axis. Fixed items take their own
    /// extent, percentage items take a share, and the rest is divided by sizeProportion.
    /// </summary>
    protected override void DoChildLayout()
    {
        int numItems = layoutItems.Count;
        // With no items, the child bounds and innerSize are left untouched.
        if (numItems == 0)
            return;

        float totalWidth = (bMax.x - bMin.x) - 2*margin.x;
        float totalHeight = (bMax.y - bMin.y)  -2*margin.y;

        // This is the space left for items after the gaps. For example, width 100, margin.x 5,
        // spacing 2 and four items gives 90 - 6 = 84.
        float sizerTotalValue = (horizontal ? totalWidth : totalHeight) - spacing * (numItems - 1);

        float percentageRemaining = 1.0f;
        float totalValueRemaining = sizerTotalValue;
        float totalProportionalSize = 0.0f;

        float[] itemSize = new float[numItems];

        // Go through and
        // 1. Determine size of all items that are of fixed sizes
        // 2. Track the size and proportions that are left
        // 3. Determine sizes of items that have fill percentages
        for (int i = 0; i != numItems; ++i)
        {
            tk2dUILayoutItem item = layoutItems[i];

            if (item.fixedSize)
            {
                // For fixedSize items align to left or bottom
                itemSize[i] = horizontal ? item.layout.bMax.x - item.layout.bMin.x : item.layout.bMax.y - item.layout.bMin.y;
                totalValueRemaining -= itemSize[i];
            }
            else if (item.fillPercentage > 0.0f)
            {
                // Each percentage applies to what earlier percentage items left, so order matters.
                // Two items at 50 get 50% and then 25% of the total.
                float use = percentageRemaining * item.fillPercentage / 100.0f;
                // Percentages are taken from sizerTotalValue, not from what fixed items leave.
                itemSize[i] = sizerTotalValue * use;
                totalValueRemaining -= itemSize[i];
                percentageRemaining -= use;
            }
            else
            {
                totalProportionalSize += item.sizeProportion;
            }
        }

        // Second pass
        // Actually lay out using proportional sizes
        for (int i = 0; i != numItems; ++i)
        {
            tk2dUILayoutItem item = layoutItems[i];

            if (!item.fixedSize && item.fillPercentage <= 0.0f)
            {
                // Proportional items share what fixed and percentage items left. For example, 60
                // remaining with proportions 1 and 2 gives 20 and 40.
                itemSize[i] = totalValueRemaining * item.sizeProportion / totalProportionalSize;
            }
        }

        // Lay out items
        Vector3 b0 = Vector3.zero, b1 = Vector3.zero;
        float pos = 0.0f;       

        Matrix4x4 parentInvMatrix = this.transform.localToWorldMatrix;

        // Update inner size
        if (horizontal)
        {
            // Starts from the margins and gaps, and each item's size along the axis is added in
            // the loop below.
            innerSize = new Vector2(2 * margin.x + spacing * (numItems - 1), bMax.y - bMin.y);
        }
        else
        {
            innerSize = new Vector2(bMax.x - bMin.x, 2*margin.y + spacing * (numItems - 1));
        }

        for (int i = 0; i < numItems; ++i)
        {
            tk2dUILayoutItem item = layoutItems[i];
            // Maps the item's own bounds into this container's local space for the axis that is
            // not expanded.
            Matrix4x4 itemMatrix = this.transform.worldToLocalMatrix * item.gameObj.transform.localToWorldMatrix;

            if (horizontal)
            {
                if (expand)
                {
                    b0.y = bMin.y + margin.y;
                    b1.y = bMax.y - margin.y;
                }
                else
                {
                    b0.y = itemMatrix.MultiplyPoint(item.layout.bMin).y;
                    b1.y = itemMatrix.MultiplyPoint(item.layout.bMax).y;
                }

                b0.x = bMin.x + margin.x + pos;
                b1.x = b0.x + itemSize[i];
            }
            else
            {
                if (expand)
                {
                    b0.x = bMin.x + margin.x;
                    b1.x = bMax.x - margin.x;
                }
                else
                {
                    b0.x = itemMatrix.MultiplyPoint(item.layout.bMin).x;
                    b1.x = itemMatrix.MultiplyPoint(item.layout.bMax).x;
                }

                // Vertical layouts fill from the top down, so pos is subtracted from the top edge.
                b1.y = bMax.y - margin.y - pos;
                b0.y = b1.y - itemSize[i];
            }

            // Bounds are built in local space and converted to world space before being applied.
            item.layout.SetBounds(parentInvMatrix.MultiplyPoint(b0), parentInvMatrix.MultiplyPoint(b1));

            // pos holds the start of the next item along the axis.
            pos += (itemSize[i] + spacing);

            if (horizontal) // ignore height
            {
                innerSize.x += itemSize[i];
            }
            else
            {
                innerSize.y += itemSize[i];
            }
        }
    }
}
