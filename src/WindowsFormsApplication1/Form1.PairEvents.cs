/*
 * Keeps each pair row's two companion controls in step with its selector. For every row numbered
 * 23 through 50, a change of selection on PairN turns InN and OutN off when index 0 is chosen and
 * on for any other index. The 28 handlers share no state and touch no other row, so a row's
 * enabling depends only on the current index of its own selector. Form1 is also declared here as
 * an IFormView.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form, IFormView
    {
        #region "Event when change index"

        //Set Di,Do Enable
        private void Pair23_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 0 disables. SelectedIndex is -1 when nothing is selected, and -1 fails
            // this test, so an empty selection falls to the else branch and leaves In23 and Out23
            // enabled.
            if (Pair23.SelectedIndex == 0)
            {
                // Only Enabled changes here. This handler leaves whatever In23 and Out23 already
                // hold untouched and does not clear them.
                In23.Enabled = false;
                Out23.Enabled = false;
            }
            else
            {
                // Any index from 1 upward lands here. For example, index 3 enables both controls
                // exactly as index 1 would, because this handler ignores which nonzero entry was
                // picked.
                In23.Enabled = true;
                Out23.Enabled = true;
            }
        }

        private void Pair24_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as Pair23, applied to row 24. The handler reads only Pair24, so a change
            // here never alters row 23 or row 25.
            if (Pair24.SelectedIndex == 0)
            {
                // Both assignments are needed. Dropping either one would leave one control of row
                // 24 usable while its partner is locked.
                In24.Enabled = false;
                Out24.Enabled = false;
            }
            else
            {
                In24.Enabled = true;
                Out24.Enabled = true;
            }
        }

        private void Pair25_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Worked example: Pair25 moving from index 2 to 0 disables In25 and Out25, and moving
            // back to 1 enables both again.
            if (Pair25.SelectedIndex == 0)
            {
                In25.Enabled = false;
                Out25.Enabled = false;
            }
            else
            {
                In25.Enabled = true;
                Out25.Enabled = true;
            }
        }

        private void Pair26_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The test uses equality with 0, not a range, so every other value, including -1,
            // counts as an active row.
            if (Pair26.SelectedIndex == 0)
            {
                In26.Enabled = false;
                Out26.Enabled = false;
            }
            else
            {
                In26.Enabled = true;
                Out26.Enabled = true;
            }
        }

        private void Pair27_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair27.SelectedIndex == 0)
            {
                // While disabled, In27 and Out27 cannot take focus or user input. If they hold
                // child controls, WinForms shows those disabled too.
                In27.Enabled = false;
                Out27.Enabled = false;
            }
            else
            {
                In27.Enabled = true;
                Out27.Enabled = true;
            }
        }

        private void Pair28_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair28.SelectedIndex == 0)
            {
                // Rows keep no memory of earlier choices. The result depends only on the index at
                // the moment the event fires.
                In28.Enabled = false;
                Out28.Enabled = false;
            }
            else
            {
                In28.Enabled = true;
                Out28.Enabled = true;
            }
        }

        private void Pair29_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same zero-disables rule, applied to row 29 alone.
            if (Pair29.SelectedIndex == 0)
            {
                In29.Enabled = false;
                Out29.Enabled = false;
            }
            else
            {
                In29.Enabled = true;
                Out29.Enabled = true;
            }
        }

        private void Pair30_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair30.SelectedIndex == 0)
            {
                // Index 0 is the only value that turns row 30 off. The rest of the form is left as
                // it is.
                In30.Enabled = false;
                Out30.Enabled = false;
            }
            else
            {
                In30.Enabled = true;
                Out30.Enabled = true;
            }
        }

        private void Pair31_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair31.SelectedIndex == 0)
            {
                // Disabling In31 and Out31 happens in the same handler call, so the two controls
                // never differ once the handler returns.
                In31.Enabled = false;
                Out31.Enabled = false;
            }
            else
            {
                In31.Enabled = true;
                Out31.Enabled = true;
            }
        }

        private void Pair32_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair32.SelectedIndex == 0)
            {
                // Row 32 follows the same pattern, reading Pair32 and setting only In32 and Out32.
                In32.Enabled = false;
                Out32.Enabled = false;
            }
            else
            {
                In32.Enabled = true;
                Out32.Enabled = true;
            }
        }
        private void Pair33_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair33.SelectedIndex == 0)
            {
                // Example: selecting index 0 on Pair33 while In33 is already disabled repeats the
                // assignment and has no further effect.
                In33.Enabled = false;
                Out33.Enabled = false;
            }
            else
            {
                In33.Enabled = true;
                Out33.Enabled = true;
            }
        }

        private void Pair34_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair34.SelectedIndex == 0)
            {
                // Setting Enabled to a value it already has is harmless, so repeated selections of
                // index 0 on Pair34 are idempotent.
                In34.Enabled = false;
                Out34.Enabled = false;
            }
            else
            {
                In34.Enabled = true;
                Out34.Enabled = true;
            }
        }

        private void Pair35_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair35.SelectedIndex == 0)
            {
                // For row 35, index 0 locks both controls and any other index unlocks them.
                In35.Enabled = false;
                Out35.Enabled = false;
            }
            else
            {
                In35.Enabled = true;
                Out35.Enabled = true;
            }
        }

        private void Pair36_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair36.SelectedIndex == 0)
            {
                // Row 36 shares the rule. A change to this selector does not touch row 35 or row
                // 37.
                In36.Enabled = false;
                Out36.Enabled = false;
            }
            else
            {
                In36.Enabled = true;
                Out36.Enabled = true;
            }
        }

        private void Pair37_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair37.SelectedIndex == 0)
            {
                // Row 37 disables both of its controls only on index 0.
                In37.Enabled = false;
                Out37.Enabled = false;
            }
            else
            {
                In37.Enabled = true;
                Out37.Enabled = true;
            }
        }

        private void Pair38_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair38.SelectedIndex == 0)
            {
                // For row 38, any index other than 0, including -1, reaches the enabling branch
                // below.
                In38.Enabled = false;
                Out38.Enabled = false;
            }
            else
            {
                In38.Enabled = true;
                Out38.Enabled = true;
            }
        }

        private void Pair39_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair39.SelectedIndex == 0)
            {
                // Row 39 behaves the same: index 0 turns In39 and Out39 off.
                In39.Enabled = false;
                Out39.Enabled = false;
            }
            else
            {
                In39.Enabled = true;
                Out39.Enabled = true;
            }
        }

        private void Pair40_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair40.SelectedIndex == 0)
            {
                // Row 40 is handled identically. Its controls change only when Pair40 raises this
                // event.
                In40.Enabled = false;
                Out40.Enabled = false;
            }
            else
            {
                In40.Enabled = true;
                Out40.Enabled = true;
            }
        }

        private void Pair41_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair41.SelectedIndex == 0)
            {
                // Row 41: index 0 disables both controls.
                In41.Enabled = false;
                Out41.Enabled = false;
            }
            else
            {
                In41.Enabled = true;
                Out41.Enabled = true;
            }
        }

        private void Pair42_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair42.SelectedIndex == 0)
            {
                // Row 42 follows the same zero-disables rule.
                In42.Enabled = false;
                Out42.Enabled = false;
            }
            else
            {
                In42.Enabled = true;
                Out42.Enabled = true;
            }
        }

        private void Pair43_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair43.SelectedIndex == 0)
            {
                // Row 43: index 0 disables In43 and Out43 together.
                In43.Enabled = false;
                Out43.Enabled = false;
            }
            else
            {
                In43.Enabled = true;
                Out43.Enabled = true;
            }
        }

        private void Pair44_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair44.SelectedIndex == 0)
            {
                // Row 44 reads only Pair44, so other rows stay as they are.
                In44.Enabled = false;
                Out44.Enabled = false;
            }
            else
            {
                In44.Enabled = true;
                Out44.Enabled = true;
            }
        }

        private void Pair45_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair45.SelectedIndex == 0)
            {
                // Row 45: index 0 locks both controls, and any other index unlocks them.
                In45.Enabled = false;
                Out45.Enabled = false;
            }
            else
            {
                In45.Enabled = true;
                Out45.Enabled = true;
            }
        }

        private void Pair46_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair46.SelectedIndex == 0)
            {
                // Row 46 is handled identically to the earlier rows.
                In46.Enabled = false;
                Out46.Enabled = false;
            }
            else
            {
                In46.Enabled = true;
                Out46.Enabled = true;
            }
        }

        private void Pair47_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair47.SelectedIndex == 0)
            {
                // Row 47: index 0 disables both controls.
                In47.Enabled = false;
                Out47.Enabled = false;
            }
            else
            {
                In47.Enabled = true;
                Out47.Enabled = true;
            }
        }

        private void Pair48_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair48.SelectedIndex == 0)
            {
                // Row 48 follows the same rule for In48 and Out48.
                In48.Enabled = false;
                Out48.Enabled = false;
            }
            else
            {
                In48.Enabled = true;
                Out48.Enabled = true;
            }
        }

        private void Pair49_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair49.SelectedIndex == 0)
            {
                // Row 49: index 0 disables, and every other value enables.
                In49.Enabled = false;
                Out49.Enabled = false;
            }
            else
            {
                In49.Enabled = true;
                Out49.Enabled = true;
            }
        }

        private void Pair50_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Last row. Pair50 index 0 disables In50 and Out50, and any other index enables them.
            if (Pair50.SelectedIndex == 0)
            {
                In50.Enabled = false;
                Out50.Enabled = false;
            }
            else
            {
                In50.Enabled = true;
                Out50.Enabled = true;
            }
        }
        #endregion
    }
}
