-- The least data the program needs to start (loaded by db/pg.sh after schema.sql): one unit and branch, the user
-- groups, the admin user with its staff record, the customer types, and the function codes that the forms check their
-- rights by, grouped into modules (PhanHe) and function groups (NhomChucNang) for the rights forms.

-- Unit (DonVi) and branch. ThuMucGocChuaFile is the root folder of the files kept per document.
INSERT INTO "DonVi" ("Id") VALUES (1);
INSERT INTO "ChiNhanh" ("Id", "Ma", "Ten", "DonVi_Id", "ThuMucGocChuaFile", "NguoiTao_Id", "NguoiSua_Id")
VALUES (1, 'CN01', 'Chi nhánh chính', 1, '/tmp/winproject-files', 1, 1);

-- User groups.
INSERT INTO "NhomNguoiDung" ("Id", "Ma", "Ten", "NguoiTao_Id", "NguoiSua_Id") VALUES
    (1, 'QTHT', 'Quản trị', 1, 1),
    (2, 'NV', 'Nhân viên', 1, 1);

-- The admin's staff record (LoaiDoiTuong 3 = NhanVien). E0000000 is the code that the staff pickers leave out
-- (DoiTuongService.GetListNhanVienChon), i.e. the system account's own record.
INSERT INTO "DoiTuong" ("Id", "LoaiDoiTuong", "MaDoiTuong", "Ten", "IsGioiTinh", "IsKhachHangSanXuat", "HienThi", "ChiNhanh_Id",
                        "NguoiTao_Id", "NguoiSua_Id")
VALUES (1, 3, 'E0000000', 'Quản trị hệ thống', 0, FALSE, TRUE, 1, 1, 1);

-- The admin user, Id 1 (the forms give user 1 every right). Password 'admin', stored as UserService stores passwords:
-- Sercuriry.MD5Encrypt, the MD5 of the UTF-8 text as 32 lowercase hex digits. ChiNhanhDangNhap lists the branches the
-- user works in, each Id ended by '|'.
INSERT INTO "NguoiDung" ("Id", "TenDangNhap", "MatKhau", "NhomNguoiDung_Id", "DoiTuong_Id", "NguoiTao_Id", "NguoiSua_Id",
                         "ChiNhanhDangNhap", "PhuTrachMayIn")
VALUES (1, 'admin', '21232f297a57a5a743894a0e4a801fc3', 1, 1, 1, 1, '1|', '1|');

-- One ordinary user (password 'nhanvien') in group 2 with its staff record: the user lists leave out user 1, so the
-- rights forms need another user to work on, and no form of the program creates users.
INSERT INTO "DoiTuong" ("Id", "LoaiDoiTuong", "MaDoiTuong", "Ten", "IsGioiTinh", "IsKhachHangSanXuat", "HienThi", "ChiNhanh_Id",
                        "NguoiTao_Id", "NguoiSua_Id")
VALUES (2, 3, 'NV0001', 'Nhân viên', 0, FALSE, TRUE, 1, 1, 1);
INSERT INTO "NguoiDung" ("Id", "TenDangNhap", "MatKhau", "NhomNguoiDung_Id", "DoiTuong_Id", "NguoiTao_Id", "NguoiSua_Id",
                         "ChiNhanhDangNhap")
VALUES (2, 'nhanvien', '2a2fa4fe2fa737f129ef2d127b861b7e', 2, 2, 1, 1, '1|');

-- Customer types (the constants of LoaiKhachHang).
INSERT INTO "LoaiKhachHang" ("Id", "Ten", "NguoiTao_Id", "NguoiSua_Id") VALUES
    (1, 'Khách lẻ', 1, 1),
    (2, 'Khách công nợ', 1, 1),
    (3, 'Khách nợ xấu', 1, 1);

-- The SMS gateway account the SMS dialog sends with: the one in stubs/PeltetoGateway/accounts.json (the local
-- stand-in of the gateway).
INSERT INTO "PELTETOConfig" ("ApiKey", "SecretKey") VALUES ('WINPROJECTKEY', 'WINPROJECTSECRET');

-- Modules, each with one function group of the same name.
INSERT INTO "PhanHe" ("Id", "Ten", "ThuTu", "HienThi", "ImgToolStripIndex", "ImgMenuIndex", "NguoiTao_Id", "NguoiSua_Id") VALUES
    (1, 'Danh mục', 1, TRUE, 0, 0, 1, 1),
    (2, 'Kho hàng', 2, TRUE, 0, 0, 1, 1),
    (3, 'Thu chi - Công nợ', 3, TRUE, 0, 0, 1, 1),
    (4, 'Báo cáo', 4, TRUE, 0, 0, 1, 1),
    (5, 'Lương', 5, TRUE, 0, 0, 1, 1),
    (6, 'Hệ thống', 6, TRUE, 0, 0, 1, 1);
INSERT INTO "NhomChucNang" ("Id", "Ten", "ThuTu", "HienThi", "PhanHe_Id", "ImgMenuIndex", "NguoiTao_Id", "NguoiSua_Id") VALUES
    (1, 'Danh mục', 1, TRUE, 1, 0, 1, 1),
    (2, 'Kho hàng', 1, TRUE, 2, 0, 1, 1),
    (3, 'Thu chi - Công nợ', 1, TRUE, 3, 0, 1, 1),
    (4, 'Báo cáo', 1, TRUE, 4, 0, 1, 1),
    (5, 'Lương', 1, TRUE, 5, 0, 1, 1),
    (6, 'Hệ thống', 1, TRUE, 6, 0, 1, 1);

-- Functions: Ma is the code a form checks (cFrm_BaseMaChucNang of the forms in 005_WINPROJECT/src).
INSERT INTO "ChucNang" ("Id", "Ma", "Ten", "NhomChucNang_Id", "ThuTu", "HienThi") VALUES
    (1, 'QUOC_GIA', 'Quốc gia', 1, 1, TRUE),
    (2, 'DON_VI_TINH', 'Đơn vị tính', 1, 2, TRUE),
    (3, 'HANG_HOA', 'Hàng hóa', 1, 3, TRUE),
    (4, 'NHOM_CHAT_LIEU', 'Nhóm chất liệu', 1, 4, TRUE),
    (5, 'KHO_HANG', 'Kho hàng', 1, 5, TRUE),
    (6, 'LOAI_MAY_IN', 'Loại máy in', 1, 6, TRUE),
    (7, 'LOAI_GHI_CHU_CONG_VIEC', 'Loại ghi chú công việc', 1, 7, TRUE),
    (8, 'LOAI_GHI_CHU_THU_CHI', 'Loại ghi chú thu chi', 1, 8, TRUE),
    (9, 'KET_QUA_XU_LY', 'Kết quả xử lý', 1, 9, TRUE),
    (10, 'LOAI_NHAN_VIEN', 'Loại nhân viên', 1, 10, TRUE),
    (11, 'NGAN_HANG', 'Ngân hàng', 1, 11, TRUE),
    (12, 'DE_NGHI', 'Đề nghị', 2, 1, TRUE),
    (13, 'XU_LY_DE_NGHI', 'Xử lý đề nghị', 2, 2, TRUE),
    (14, 'XUAT_HOA_DON', 'Xuất hóa đơn', 2, 3, TRUE),
    (15, 'SO_DU_DAU_KY_CONG_NO_KH', 'Số dư đầu kỳ công nợ khách hàng', 3, 1, TRUE),
    (16, 'SO_DU_DAU_KY_CONG_NO_NCC', 'Số dư đầu kỳ công nợ nhà cung cấp', 3, 2, TRUE),
    (17, 'SO_DU_DAU_KY_LUONG_NHAN_VIEN', 'Số dư đầu kỳ lương nhân viên', 3, 3, TRUE),
    (18, 'CONG_NO_KHACH_HANG_CHI_TIET', 'Công nợ khách hàng chi tiết', 4, 1, TRUE),
    (19, 'CONG_NO_KHACH_HANG_TONG_HOP', 'Công nợ khách hàng tổng hợp', 4, 2, TRUE),
    (20, 'CONG_NO_NHA_CUNG_CAP_CHI_TIET', 'Công nợ nhà cung cấp chi tiết', 4, 3, TRUE),
    (21, 'CONG_NO_NHA_CUNG_CAP_TONG_HOP', 'Công nợ nhà cung cấp tổng hợp', 4, 4, TRUE),
    (22, 'DANH_SACH_GIAO_HANG_CHI_TIET', 'Danh sách giao hàng chi tiết', 4, 5, TRUE),
    (23, 'BANG_LUONG', 'Bảng lương', 5, 1, TRUE),
    (24, 'LUONG_CO_BAN', 'Lương cơ bản', 5, 2, TRUE),
    (25, 'NGHI_KHONG_PHEP', 'Nghỉ không phép', 5, 3, TRUE),
    (26, 'PHU_CAP_TANG_CA', 'Phụ cấp tăng ca', 5, 4, TRUE),
    (27, 'TAM_UNG', 'Tạm ứng', 5, 5, TRUE),
    (28, 'LOAI_TANG_GIAM_LUONG', 'Loại tăng giảm lương', 5, 6, TRUE),
    (29, 'CAU_HINH_DOANH_SO_THUONG', 'Cấu hình doanh số thưởng', 5, 7, TRUE),
    (30, 'NHOM_NGUOI_DUNG', 'Nhóm người dùng', 6, 1, TRUE),
    (31, 'PHAN_QUYEN_NGUOI_DUNG', 'Phân quyền người dùng', 6, 2, TRUE),
    (32, 'PHAN_QUYEN_NHOM_NGUOI_DUNG', 'Phân quyền nhóm người dùng', 6, 3, TRUE);

-- The production desk (Frm_XuLyDeNghi) lists the request lines of the printer types a user is in charge of
-- (NguoiDung.PhuTrachMayIn, each Id ended by '|'; admin has type 1), and no form of the program sets that list. Nor
-- does any form create materials (ChatLieu), which request lines are made of: one group with two of them.
INSERT INTO "LoaiMayIn" ("Id", "Ten", "ChiNhanh_Id", "KichHoat", "NguoiTao_Id", "NguoiSua_Id") VALUES
    (1, 'Máy in khổ lớn', 1, TRUE, 1, 1);
INSERT INTO "NhomChatLieu" ("Id", "Ten", "HienThi", "NguoiTao_Id", "NguoiSua_Id") VALUES (1, 'Giấy in', TRUE, 1, 1);
INSERT INTO "ChatLieu" ("Id", "Ma", "Ten", "NhomChatLieu_Id", "DonGia", "TinhDonGiaTheoM2", "HienThi", "NguoiTao_Id", "NguoiSua_Id") VALUES
    (1, 'C150', 'Couche 150', 1, 2000, FALSE, TRUE, 1, 1),
    (2, 'DECAL', 'Decal sữa', 1, 50000, TRUE, TRUE, 1, 1);

-- The rows above have explicit Ids: the identity columns go on after them (ALTER rather than setval, which prints).
ALTER TABLE "DonVi" ALTER COLUMN "Id" RESTART WITH 2;
ALTER TABLE "ChiNhanh" ALTER COLUMN "Id" RESTART WITH 2;
ALTER TABLE "NhomNguoiDung" ALTER COLUMN "Id" RESTART WITH 3;
ALTER TABLE "DoiTuong" ALTER COLUMN "Id" RESTART WITH 3;
ALTER TABLE "NguoiDung" ALTER COLUMN "Id" RESTART WITH 3;
ALTER TABLE "LoaiKhachHang" ALTER COLUMN "Id" RESTART WITH 4;
ALTER TABLE "PhanHe" ALTER COLUMN "Id" RESTART WITH 7;
ALTER TABLE "NhomChucNang" ALTER COLUMN "Id" RESTART WITH 7;
ALTER TABLE "LoaiMayIn" ALTER COLUMN "Id" RESTART WITH 2;
ALTER TABLE "NhomChatLieu" ALTER COLUMN "Id" RESTART WITH 2;
ALTER TABLE "ChatLieu" ALTER COLUMN "Id" RESTART WITH 3;
ALTER TABLE "ChucNang" ALTER COLUMN "Id" RESTART WITH 33;

-- The delivery notes (Frm_GiaoHang, Frm_GiaoHangList), the customer returns (Frm_KhachTraHang) and the cash and bank
-- voucher (Frm_ChungTuQuy); their Ids follow the rows above.
INSERT INTO "ChucNang" ("Ma", "Ten", "NhomChucNang_Id", "ThuTu", "HienThi") VALUES
    ('GIAO_HANG', 'Giao hàng', 2, 4, TRUE),
    ('KHACH_TRA_HANG', 'Khách trả hàng', 2, 5, TRUE),
    ('CHUNG_TU_QUY', 'Phiếu thu, chi, báo có, báo nợ', 3, 4, TRUE);

-- The types of voucher lines (LoaiThuChi): the first three letters say whether the line collects (THU) or pays (CHI);
-- the Ids are the codes that the services settle the referenced documents by.
INSERT INTO "LoaiThuChi" ("Id", "Ten", "ThuTu", "Active") VALUES
    ('THU_CONGNO', 'Thu tiền công nợ', 1, TRUE),
    ('CHI_CONGNO', 'Chi tiền công nợ', 1, TRUE),
    ('CHI_HOAHONG', 'Chi hoa hồng', 2, TRUE),
    ('CHI_LUONG', 'Chi lương', 3, TRUE),
    ('CHI_TAMUNG', 'Chi tạm ứng', 4, TRUE),
    ('CHI_KHAC', 'Chi khác', 5, TRUE);

-- The signatures printed on vouchers (PrintReport reads them from the branch).
UPDATE "ChiNhanh" SET "DiaChi" = '1 Đường Chính', "GiamDoc" = 'Giám đốc', "KeToanTruong" = 'Kế toán trưởng', "ThuQuy" = 'Thủ quỹ'
WHERE "Id" = 1;

-- The stock receipt and issue forms (opened from the supplier debt report); Ids follow on from the identity.
INSERT INTO "ChucNang" ("Ma", "Ten", "NhomChucNang_Id", "ThuTu", "HienThi") VALUES
    ('NHAP_KHO', 'Nhập kho', 2, 4, TRUE),
    ('XUAT_KHO', 'Xuất kho', 2, 5, TRUE);

-- Allowance types (LoaiPhuCap). Type 0 is overtime: the bulk entry and the attendance-sheet import compute its amount
-- from the hours and rates; the others are entered as an amount.
INSERT INTO "LoaiPhuCap" ("Id", "Ten", "ThuTu") VALUES
    (0, 'Tăng ca', 1),
    (1, 'Phụ cấp', 2),
    (2, 'Thưởng', 3);
ALTER TABLE "LoaiPhuCap" ALTER COLUMN "Id" RESTART WITH 3;

-- A second staff record, so that the payroll forms have two employees to pay: no form of the program creates staff.
INSERT INTO "DoiTuong" ("LoaiDoiTuong", "MaDoiTuong", "Ten", "IsGioiTinh", "IsKhachHangSanXuat", "HienThi", "ChiNhanh_Id",
                        "NguoiTao_Id", "NguoiSua_Id")
VALUES (3, 'NV0002', 'Nhân viên hai', 0, FALSE, TRUE, 1, 1, 1);

-- The customer catalogue (Frm_KhachHang).
INSERT INTO "ChucNang" ("Ma", "Ten", "NhomChucNang_Id", "ThuTu", "HienThi") VALUES
    ('KHACH_HANG', 'Khách hàng', 1, 12, TRUE);
