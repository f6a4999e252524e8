/*
 * Decides whether a bill header's audit state permits a named action, returning false with a
 * message when it does not. Checked, closed and voided are read from whether HChecker, HCloseMan
 * and HDeleteMan hold any text.
 */
namespace DAL
{
    /// <summary>
    /// The state rules: what a bill's audit state allows, shared by the DAL and Xt_BaseBillFun.
    /// </summary>
    public static class ClsBillRule
    {
        public static bool Fun_AllowState(Model.ClsBillMainModel m, string sAction, ref string sErr)
        {
            bool bChecked = m.HChecker.Trim() != "";
            bool bClosed = m.HCloseMan.Trim() != "";
            bool bDeleted = m.HDeleteMan.Trim() != "";
            sErr = "";
            switch (sAction)
            {
                case "Edit":
                case "Delete":
                case "Check":
                case "Cancelltion":
                    // A bill counts as checked either by having a checker name or by HBillStatus
                    // being above 1.
                    if (bChecked || m.HBillStatus > 1) sErr = "单据已审核";
                    break;
                case "AbandonCheck":
                case "Close":
                    if (!bChecked) sErr = "单据未审核";
                    break;
                case "CancelClose":
                    if (!bClosed) sErr = "单据未关闭";
                    break;
                case "AbandonCancelltion":
                    if (!bDeleted) sErr = "单据未作废";
                    break;
            }
            // After the action's own rule, closed and voided bills refuse every action except
            // their own reversal. For example, AbandonCheck on a checked and closed bill fails
            // with the closed message. An action name not listed in the switch gets only these two
            // checks.
            if (sErr == "" && bClosed && sAction != "CancelClose") sErr = "单据已关闭";
            if (sErr == "" && bDeleted && sAction != "AbandonCancelltion") sErr = "单据已作废";
            return sErr == "";
        }
    }
}
