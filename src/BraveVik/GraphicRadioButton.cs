using System;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A media type button showing its Image and Text. Only the printer poll checks it; its Click
    /// sends the media type, so a click must not check it by itself.
    /// </summary>
    public class GraphicRadioButton : RadioButton
    {
        private bool checkedBeforeClick;
        private bool undoingClick;

        public GraphicRadioButton()
        {
            AutoCheck = false;
            Appearance = Appearance.Button;
            TextImageRelation = TextImageRelation.ImageAboveText;
            // Subscribed before any other handler, so the state is back before they run.
            Click += UndoClickToggle;
        }

        /// <summary>
        /// Mono's RadioButton toggles Checked before raising Click even when AutoCheck is false.
        /// The toggle is undone by UndoClickToggle and its CheckedChanged events are swallowed.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            checkedBeforeClick = Checked;
            undoingClick = true;
            base.OnClick(e);
        }

        private void UndoClickToggle(object sender, EventArgs e)
        {
            Checked = checkedBeforeClick;
            undoingClick = false;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (!undoingClick)
                base.OnCheckedChanged(e);
        }
    }
}
