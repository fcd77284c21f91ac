namespace WIN_PROJECT.Common.Language
{
    /// <summary>The message keys that the forms show (through BaseForm.GetLanguage).</summary>
    public enum LangConfigType
    {
        // Generic error and confirmation.
        ShowError, ShowMessConfirm,
        // The user lacks the right to open or use the function.
        BanKhongCoQuyenXemFormNay, Common_ShowErrorForm, Empty, ERROR_ACCESS_FORM, ErrorCheckPermiss,
        FramePermissionAlert, KHONG_DUOC_PHEP, KhongCoQuyenTruyCap, KhongDuQuyenThucHienChucNang, L8,
        Language_KhongCoQuyenTruyCap, MsgPermissionDeniedAlert, NoAllowed, NoPermission, NOT_ENOUGH_PERMISSION,
        NOT_HAVE_ACCESS, NOT_PERMISSION, NotPermission, NOTPERMISSION, notpermissionview, NotRight,
        Notify_No_ThaoTac, Permission, PermissionMessage, PermitMessageContent, SO_QUYEN_SD,
        SYSTEM_HAVENOTPERMISSION, WARN_MSG__004, Warning_CanNotUseFunction, WarningPermis,
        // Delete the selected record?
        Common_DeleteConfirm, Confirm, CONFIRM_DELETE, ConfirmDelete, ConfirmDelTitle, Delete, DeleteConfirm,
        DoYouWantToDeleteThisRecord, Language_CauHoiXoaDuLieu, LC_BAN_CO_CHAC, MessageDelete, MsgDeleteConfirm,
        Notify_XacNhanXoa, Sure, SureDelete, XAC_NHAN_XOA, XOA_THONG_BAO_DU_LIEU,
        // Close the window while editing (the changes are lost)?
        CancelAndClosePosBook, CLOSE_WITHOUT_SAVE, CloseFormConfirm, Common_CloseForm, DoYouWantToLeaveThisPage,
        FormClosingConfirm, Language_CauHoi_ThoatXem, MsgConfirmClosingWincdEdit, MsgFormClosingConfirm, SureExit,
        WARN_MSG__002, WARNING_CLOSE_WINDOW, XAC_NHAN_THAY_DOI_DU_LIEU,
        // Cancel the input (the changes are lost)?
        Cancel, CancelAndQuit, CancelEdit, Common_CancelConfirm, DoYouWantToCancelInputData, ExitWithoutSaveAlert,
        Language_CauHoi_ThoatNhap, MessageUndo, MsgCancelConfirm, SureUnSave, WARNING_UNSAVE, XAC_NHAN_HUY_THAY_DOI,
        // The changes are not saved: go on?
        Notify_ThayDoiChuaLuu
    }

    public static class LangConfig
    {
        public static string GetLanguage(LangConfigType type)
        {
            switch (type)
            {
                case LangConfigType.ShowError:
                    return "Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên.";
                case LangConfigType.ShowMessConfirm:
                    return "Bạn có chắc chắn muốn thực hiện thao tác này không?";
                case LangConfigType.Notify_ThayDoiChuaLuu:
                    return "Dữ liệu đã thay đổi chưa được lưu, bạn có chắc muốn tiếp tục?";
            }
            // The other keys are declared in groups of one meaning, in this order.
            if (type < LangConfigType.Common_DeleteConfirm)
                return "Bạn không có quyền truy cập chức năng này!";
            if (type < LangConfigType.CancelAndClosePosBook)
                return "Bạn có chắc chắn muốn xóa dữ liệu này không?";
            if (type < LangConfigType.Cancel)
                return "Bạn có chắc muốn thoát, dữ liệu đang thao tác sẽ không được lưu?";
            return "Bạn có chắc muốn hủy, dữ liệu đang thao tác sẽ không được lưu?";
        }
    }
}
