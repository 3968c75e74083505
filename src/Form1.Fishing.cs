/*
 * Keeps a running total of the fish counts entered for a fishing spot, and opens two helper views:
 * a fixed text note and a separate fish-stat form. Each ValueChanged handler for counters 6
 * through 30 rebuilds totalFishNUD.Value from the current values of all thirty fishAvailable
 * counters. No handler keeps its own state, so the total is always derived from the controls
 * themselves. The info button shows a modal message box. The hacking button keeps at most one
 * Form7FishStatHacking open by searching Application.OpenForms before creating a new one.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Breath_of_Fire_4_Editor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sums the current Value of all thirty counters into totalFishNUD rather than adding only
        /// the change. For example, if counter 1 holds 2 and counter 6 goes from 4 to 5 with every
        /// other counter at 0, the new total is 2 + 5 = 7.
        /// </summary>
        private void fishAvailable6NUD_ValueChanged(object sender, EventArgs e)
        {
            // NumericUpDown.Value is a decimal, so whole-number counts add exactly. The result
            // must lie within totalFishNUD's Minimum and Maximum, because the Value setter throws
            // ArgumentOutOfRangeException otherwise.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Ignores sender and e and reads every counter directly, so the result does not depend on
        /// which control raised the event.
        /// </summary>
        private void fishAvailable7NUD_ValueChanged(object sender, EventArgs e)
        {
            // ValueChanged is raised after the new value is stored, so fishAvailable7NUD.Value
            // already holds the new count when this line reads it.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Recomputing from every control on each change means the total cannot drift from the
        /// counters, even if several changes arrive in any order.
        /// </summary>
        private void fishAvailable8NUD_ValueChanged(object sender, EventArgs e)
        {
            // Same thirty-term sum as the other handlers. If a counter is added or removed, this
            // expression has to change identically in every handler, or the totals will differ
            // depending on which counter was edited.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Raised when the user edits counter 9 and also when code assigns fishAvailable9NUD.Value.
        /// If values are filled in one at a time, the total is recomputed after each assignment,
        /// and the last assignment leaves the final sum.
        /// </summary>
        private void fishAvailable9NUD_ValueChanged(object sender, EventArgs e)
        {
            // Assigning a value equal to the current total does not raise totalFishNUD's own
            // ValueChanged, so handlers attached to the total run only when the sum actually
            // changes.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// If the counter is lowered, the sum falls by the same amount. For example, with counter
        /// 10 going from 3 to 1 and the others summing to 6, the total goes from 9 to 7.
        /// </summary>
        private void fishAvailable10NUD_ValueChanged(object sender, EventArgs e)
        {
            // If every counter is at 0, the sum is 0, so the total is 0 for a spot with no fish
            // assigned.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// The total is written to a control rather than a field, so any other code that needs the
        /// spot's fish count reads totalFishNUD.Value and gets the figure from the last
        /// recomputation.
        /// </summary>
        private void fishAvailable11NUD_ValueChanged(object sender, EventArgs e)
        {
            // All thirty controls must exist when this runs. Each operand is a designer-created
            // field on this partial Form1.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Recomputes the full total whenever counter 12 changes. Changing several counters in a
        /// row makes each intermediate sum pass through totalFishNUD, so every one of those sums
        /// must fit its range.
        /// </summary>
        private void fishAvailable12NUD_ValueChanged(object sender, EventArgs e)
        {
            // The total is the plain sum of the thirty counters. No weighting or per-fish factor
            // is applied, so one unit in any counter adds exactly one to the total.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Counter 13's handler has the same body as the others. Because the result does not depend
        /// on the sender, editing any of these counters gives the same total for the same set of
        /// values.
        /// </summary>
        private void fishAvailable13NUD_ValueChanged(object sender, EventArgs e)
        {
            // With counters 1 through 13 at 1 and the rest at 0, this line yields 13.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Recomputes the total after counter 14 changes. Reading all thirty counters costs
        /// twenty-nine decimal additions per change, which is small next to the redraw of the
        /// control.
        /// </summary>
        private void fishAvailable14NUD_ValueChanged(object sender, EventArgs e)
        {
            // Writes the new sum back into totalFishNUD. The counters themselves are read but
            // never modified, so this cannot cascade back into another fishAvailable handler.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Rebuilds the total after counter 15 changes, keeping totalFishNUD equal to the sum of
        /// all thirty counters.
        /// </summary>
        private void fishAvailable15NUD_ValueChanged(object sender, EventArgs e)
        {
            // For example, counters 15 and 16 at 3 each with the rest at 0 yield 6. Raising
            // counter 15 to 4 yields 7.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Counter 16 follows the same rule: every edit replaces the total with a fresh sum instead
        /// of adjusting it.
        /// </summary>
        private void fishAvailable16NUD_ValueChanged(object sender, EventArgs e)
        {
            // A decimal counter holding a fractional value would carry its fraction into the total
            // unchanged. Whether counters allow fractions depends on their DecimalPlaces and
            // Increment settings.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 17 and recomputes the spot total from all thirty counters.
        /// </summary>
        private void fishAvailable17NUD_ValueChanged(object sender, EventArgs e)
        {
            // The operands are added left to right from counter 1 to counter 30, but addition
            // order does not change a decimal sum of whole counts.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 18. The sum is rebuilt on every event, so a value typed and
        /// then undone leaves the same total as before.
        /// </summary>
        private void fishAvailable18NUD_ValueChanged(object sender, EventArgs e)
        {
            // If counter 18 goes from 0 to 2 while the others total 11, the total becomes 13.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 19 with the same full recomputation.
        /// </summary>
        private void fishAvailable19NUD_ValueChanged(object sender, EventArgs e)
        {
            // Only the current values matter; previous totals are discarded, so an earlier range
            // failure does not affect this sum.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 20. The total ends up the same whichever counter is edited,
        /// so the spot total stays consistent across all handlers.
        /// </summary>
        private void fishAvailable20NUD_ValueChanged(object sender, EventArgs e)
        {
            // With counters 1 through 20 at 1 and 21 through 30 at 0, the total is 20.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 21 and keeps totalFishNUD in step with it.
        /// </summary>
        private void fishAvailable21NUD_ValueChanged(object sender, EventArgs e)
        {
            // Recomputed in full. Setting counter 21 back to its earlier value restores the
            // earlier total exactly.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 22 by recomputing the spot total.
        /// </summary>
        private void fishAvailable22NUD_ValueChanged(object sender, EventArgs e)
        {
            // For example, if counter 22 goes from 1 to 0 and the others total 4, the total drops
            // from 5 to 4.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 23 with the shared full-sum rule.
        /// </summary>
        private void fishAvailable23NUD_ValueChanged(object sender, EventArgs e)
        {
            // The total is overwritten, not incremented, so a repeated event for the same value
            // yields the same total again.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 24 by rebuilding the spot total.
        /// </summary>
        private void fishAvailable24NUD_ValueChanged(object sender, EventArgs e)
        {
            // With all thirty counters at 2, this line yields 60, which totalFishNUD's Maximum
            // must allow.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 25 and refreshes the total.
        /// </summary>
        private void fishAvailable25NUD_ValueChanged(object sender, EventArgs e)
        {
            // Reads counter 25 after its new value is stored, so the total includes the edit that
            // raised this event.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 26 with the same recomputation.
        /// </summary>
        private void fishAvailable26NUD_ValueChanged(object sender, EventArgs e)
        {
            // If counter 26 rises by 3 while nothing else changes, the total rises by exactly 3.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 27 by re-summing all thirty counters.
        /// </summary>
        private void fishAvailable27NUD_ValueChanged(object sender, EventArgs e)
        {
            // If counters 27 and 28 hold 1 and 5 and the rest are 0, the total is 6.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 28 and keeps the total equal to the sum of every counter.
        /// </summary>
        private void fishAvailable28NUD_ValueChanged(object sender, EventArgs e)
        {
            // The new sum replaces the old one, so the total never keeps a stale contribution from
            // counter 28.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 29, with the same sum as the other handlers.
        /// </summary>
        private void fishAvailable29NUD_ValueChanged(object sender, EventArgs e)
        {
            // For example, raising counter 29 from 2 to 4 while the others total 7 moves the total
            // from 9 to 11.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Handles changes to counter 30, the last operand of the sum, so its edits reach the total
        /// like any other counter's.
        /// </summary>
        private void fishAvailable30NUD_ValueChanged(object sender, EventArgs e)
        {
            // With only counter 30 set, at 3, the total is 3.
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value + fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value + fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value + fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value + fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value + fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Shows a fixed note about fishing-spot edits: keep fish counts per spot modest, there are
        /// two versions of one ocean spot, and rank thresholds should rise from one rank to the
        /// next.
        /// </summary>
        private void fishingInfoBtn_Click(object sender, EventArgs e)
        {
            // MessageBox.Show is modal, so the editor waits until the user closes the box. The
            // second argument is only the window caption.
            MessageBox.Show("When adding fish to a fishing spot, be careful not to add too many.  When I tested using 3 of every kind of fish in one fishing spot, I usually couldn't catch anything (nothing would bite).  The game even froze a couple times when having too many fish in one spot.\n\nYou'll notice that there are two different versions of 'Ocean Spot 3'.  Version #1 is the normal spot you'd encounter as you play through the game.  I don't know anything about version #2 since I couldn't find anything about it online.  I found it in the ROM, so decided to include it.  Maybe it's triggered by some event in the game?\n\nYou can easily find the exact locations for the different fishing spots from online BoF4 guides.\n\nYou can adjust the number of points required for all of the different fishing ranks in the game.  It is probably best to have each rank value a little higher than the one right before it.  In other words, I don't know what will happen if you set them all to zero (or some other value).  If you set them all to zero, you might automatically get the highest fishing rank (The Fish) when you start the game, but haven't tested that yet.\n\nI've included a hacking guide in the zip file that explains how to hack fish stats like Length for max point bonus, bonus points, bait that the fish likes/dislikes, and Strength/Stamina.", "Fishing info...");
        }


        /// <summary>
        /// Opens the fish-stat hacking form, or brings the open one forward, so clicking repeatedly
        /// never creates a second copy.
        /// </summary>
        private void fishStatHackingBtn_Click(object sender, EventArgs e)
        {
            // Application.OpenForms lists the forms that are currently open. OfType filters it to
            // Form7FishStatHacking, and FirstOrDefault returns null when none is open. These calls
            // need System.Linq.
            Form7FishStatHacking fishStatForm = Application.OpenForms.OfType<Form7FishStatHacking>().FirstOrDefault();

            // A closed form is removed from Application.OpenForms, so after the user closes it
            // this branch is skipped and a fresh instance is created.
            if (fishStatForm != null)
            {
                // Brings the existing window in front of other windows instead of building a new
                // instance that would lose its current state.
                fishStatForm.BringToFront();
            }

            else
            {
                // Creates a new instance only when none was found, keeping at most one open at a
                // time.
                fishStatForm = new Form7FishStatHacking();
                // Show opens the form without blocking, so the user can keep working in the main
                // editor while it is open.
                fishStatForm.Show();
            }
        }
    }
}
