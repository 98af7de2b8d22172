/*
 * Defines the model holding a panel button's type and value.
 */
namespace  GalveRia
{

    #region Models
    #region PanelButtonModel
    namespace Models {
        public class PanelButtonModel
        {
            public int ButtonType { get; set; } = 0;

            /// <summary>
            /// Stored as text, so the default is the string "1", not a number.
            /// </summary>
            public string ButtonValue { get; set; } = "1";
        }
    }
    #endregion PanelButtonModel
    #endregion Models

}
