/*
 * Provides create, update, delete and lookup operations for two kinds of records, material groups
 * (NhomChatLieu) and materials (ChatLieu), through an Entity Framework context that each method
 * opens and disposes on its own, so no state is shared between calls. Every method wraps its
 * result in a ServiceResponse or ServiceObjectRepsonse: Success with a value, Error with a
 * Vietnamese message when a business rule blocks the operation, or Exception with the caught
 * exception's message. Writes first run their duplicate-name or in-use checks against the database
 * and only then call SaveChanges. The barcode methods look up a material by its code and build a
 * fresh detail-line view model for several document types, filled with default quantities and
 * prices.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.Response;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Holds no fields, so an instance can be created per call or reused freely; each method works
    /// only with its arguments and a new context.
    /// </summary>
    public class ChatLieuService
    {
        #region nhom chat lieu
        /// <summary>
        /// Adds a new material group only if no existing group has exactly the same Ten. On success
        /// it returns a view holding the Id that the database assigned.
        /// </summary>
        public ServiceObjectRepsonse<ViewNhomChatLieu> InsertNhomChatLieu(NhomChatLieu q)
        {
            ServiceObjectRepsonse<ViewNhomChatLieu> result = new ServiceObjectRepsonse<ViewNhomChatLieu>();
            try
            {
                // The context is disposed at the end of the using block, so the method returns
                // detached copies or plain view objects, never tracked entities.
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    //kiem tra nhom chat lieu do co trung hay khong?
                    bool isExist = db.NhomChatLieus.Any(x => x.Ten == q.Ten);
                    // A name clash stops the insert before anything is added to the context, so
                    // nothing is written. The caller gets Error with the message shown to the
                    // user.
                    if (isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Tên nhóm chất liệu này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    //insert
                    db.NhomChatLieus.Add(q);
                    // SaveChanges returns the number of rows written. After it returns, q.Id holds
                    // the generated key, which the view below copies.
                    int x = db.SaveChanges();
                    // If no row was written, the method does not set StatusCode and ObjectValue
                    // stays empty.
                    if (x > 0)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = new ViewNhomChatLieu()
                        {
                            Id = q.Id,
                            Ten = q.Ten
                        };
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the save, including database constraint errors,
                // arrives here. The caller sees the exception text instead of an exception.
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }
        /// <summary>
        /// Updates an existing group by Id. Its duplicate rule is the same as InsertNhomChatLieu's,
        /// except that the record being edited is left out, so saving a group under its own current
        /// name passes.
        /// </summary>
        public ServiceObjectRepsonse<ViewNhomChatLieu> UpdateNhomChatLieu(NhomChatLieu q)
        {
            ServiceObjectRepsonse<ViewNhomChatLieu> result = new ServiceObjectRepsonse<ViewNhomChatLieu>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    //kiem tra nhom chat lieu do co trung hay khong?
                    bool isExist = db.NhomChatLieus.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    // The check excludes x.Id == q.Id. For example, renaming group 5 to a name
                    // already held by group 7 fails, but saving group 5 with its own name
                    // succeeds.
                    if (isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Tên nhóm chất liệu này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    //edit
                    db.NhomChatLieus.Attach(q);
                    // Attaching the caller's object and marking it Modified makes SaveChanges
                    // write every mapped column from q, without reading the row first. Any
                    // property the caller left unset overwrites the stored value.
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int x = db.SaveChanges();
                    if (x > 0)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = new ViewNhomChatLieu()
                        {
                            Id = q.Id,
                            Ten = q.Ten
                        };
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }
        /// <summary>
        /// Deletes a group only when no material refers to it. Only q.Id is used to find the row,
        /// because the entity is attached and removed without being loaded.
        /// </summary>
        public ServiceResponse DeleteNhomChatLieu(NhomChatLieu q)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // The in-use check runs before the remove, so a group that still has materials
                    // is reported as Error and nothing is deleted.
                    bool isExist = db.ChatLieus.Any(x => x.NhomChatLieu_Id == q.Id);
                    if (isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = " Nhóm chất liệu này đã được sử dụng, đã tồn tại chất liệu, không thể xóa!";
                        return result;
                    }

                    // Attach is needed before Remove because q was not loaded by this context.
                    // Removing an untracked entity would fail.
                    db.NhomChatLieus.Attach(q);
                    db.NhomChatLieus.Remove(q);
                    int x = db.SaveChanges();
                    // A zero row count, for example when the Id no longer exists, leaves
                    // StatusCode unset instead of reporting Success.
                    if (x >0) result.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }
        /// <summary>
        /// Returns every group as Id and Ten only, sorted by name, for use in lists and pickers.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewNhomChatLieu>> GetListNhomChatLieu()
        {
            ServiceObjectRepsonse<List<ViewNhomChatLieu>> result = new ServiceObjectRepsonse<List<ViewNhomChatLieu>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {

                    // The projection and the OrderBy are composed into one query, which runs only
                    // when ToList is called below, inside the using block while the context is
                    // still open.
                    var q = (from x in db.NhomChatLieus
                             select new ViewNhomChatLieu() 
                             {
                                 Id = x.Id, 
                                 Ten = x.Ten
                             }).OrderBy(p=> p.Ten);

                    if (q != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q.ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Returns the full group entity for an Id. If no row matches, the method sets no
        /// StatusCode and leaves ObjectValue empty.
        /// </summary>
        public ServiceObjectRepsonse<NhomChatLieu> GetNhomChatLieuById(int Id)
        {
            ServiceObjectRepsonse<NhomChatLieu> result = new ServiceObjectRepsonse<NhomChatLieu>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {

                    // SingleOrDefault returns null when no row matches and throws when more than
                    // one does. Such a throw is caught below and reported as Exception.
                    var q = db.NhomChatLieus.SingleOrDefault(p => p.Id == Id);

                    if (q != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q;
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        #endregion
        #region Chat lieu
        /// <summary>
        /// Inserts a material after two separate uniqueness checks, first on the code Ma and then
        /// on the name Ten. Each failed check returns its own Error message.
        /// </summary>
        public ServiceObjectRepsonse<ViewChatLieu> InsertChatLieu(ChatLieu q)
        {
            ServiceObjectRepsonse<ViewChatLieu> result = new ServiceObjectRepsonse<ViewChatLieu>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    //kiem tra ma chat lieu do co trung hay khong?
                    bool isExist = db.ChatLieus.Any(x => q.Ma != "" && x.Ma == q.Ma);
                    if (isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Mã chất liệu này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }
                    // The name must be unique across all materials, not just within one group,
                    // because the query does not filter on NhomChatLieu_Id.
                    bool isExist2 = db.ChatLieus.Any(x => x.Ten == q.Ten);
                    if (isExist2)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Tên chất liệu này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }
                    //insert
                    db.ChatLieus.Add(q);
                    // After the save, q.Id holds the generated key. TinhDonGiaTheoM2 is copied
                    // into the non-nullable view flag, with null read as false.
                    int x = db.SaveChanges();
                    if (x > 0)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = new ViewChatLieu()
                        {
                            Id = q.Id,
                            Ma = q.Ma,
                            Ten = q.Ten,
                            TinhDonGiaTheoM2 = q.TinhDonGiaTheoM2 ?? false
                        };
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }
        /// <summary>
        /// Updates a material with the same two checks as InsertChatLieu, each leaving out the
        /// record being edited (x.Id != q.Id), so a material keeps its own code and name without
        /// tripping them.
        /// </summary>
        public ServiceObjectRepsonse<ViewChatLieu> UpdateChatLieu(ChatLieu q)
        {
            ServiceObjectRepsonse<ViewChatLieu> result = new ServiceObjectRepsonse<ViewChatLieu>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    //kiem tra ma chat lieu do co trung hay khong?
                    bool isExist = db.ChatLieus.Any(x => q.Ma != "" && x.Ma == q.Ma && x.Id != q.Id);
                    // As on insert, an empty Ma skips the code check. Code "A1" on material 3
                    // blocks giving material 9 code "A1", but code "" never blocks.
                    if (isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Mã chất liệu này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    bool isExist2 = db.ChatLieus.Any(x => x.Ten == q.Ten && x.Id != q.Id);
                    if (isExist2)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = "Tên chất liệu này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }
                    //edit
                    db.ChatLieus.Attach(q);
                    // Marking the entity Modified rewrites all columns from q, including
                    // NhomChatLieu_Id, DonGia and TinhDonGiaTheoM2. The caller should pass a fully
                    // populated material.
                    db.Entry(q).State = System.Data.Entity.EntityState.Modified;
                    int x = db.SaveChanges();
                    if (x > 0)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = new ViewChatLieu()
                        {
                            Id = q.Id,
                            Ma = q.Ma,
                            Ten = q.Ten,
                            TinhDonGiaTheoM2 = q.TinhDonGiaTheoM2 ?? false
                        };
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }
        /// <summary>
        /// Deletes a material unless it appears in delivery detail lines (GiaoHangChiTiets) or
        /// request detail lines (DeNghiChiTiets). Both checks give the same message.
        /// </summary>
        public ServiceResponse DeleteChatLieu(ChatLieu q)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // The checks run in order and the first hit returns at once, so the second
                    // query runs only when the material is absent from delivery details.
                    bool isExist = db.GiaoHangChiTiets.Any(x => x.ChatLieu_Id == q.Id);
                    if (isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = " Chất liệu này đã được sử dụng, không thể xóa!";
                        return result;
                    }
                    bool isExist2 = db.DeNghiChiTiets.Any(x => x.ChatLieu_Id == q.Id);
                    if (isExist2)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        result.Description = " Chất liệu này đã được sử dụng, không thể xóa!";
                        return result;
                    }

                    // Only q.Id must be correct for the delete, because the entity is attached and
                    // removed without being loaded.
                    db.ChatLieus.Attach(q);
                    db.ChatLieus.Remove(q);
                    int x = db.SaveChanges();
                    if (x > 0) result.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }
        /// <summary>
        /// Lists materials together with their group name. An argument of 0, which is the default,
        /// means all groups, and any other value keeps only materials of that group.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChatLieu>> GetListChatLieu(int NhomChatLieu_Id = 0)
        {
            ServiceObjectRepsonse<List<ViewChatLieu>> result = new ServiceObjectRepsonse<List<ViewChatLieu>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // The Where is applied before the inner join. Materials whose NhomChatLieu_Id
                    // matches no group row are dropped from the result. DonGia null becomes 0 and
                    // TinhDonGiaTheoM2 null becomes false.
                    var q = from x in db.ChatLieus.Where(x => NhomChatLieu_Id == 0 || x.NhomChatLieu_Id == NhomChatLieu_Id)
                            join y in db.NhomChatLieus on x.NhomChatLieu_Id equals y.Id
                            select new ViewChatLieu()
                            {
                                Id = x.Id,
                                Ma = x.Ma,
                                Ten = x.Ten,
                                TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                                DonGia = x.DonGia ?? 0,
                                TenNhomChatLieu = y.Ten,
                            };

                    // The sort is by material name across all groups, not grouped by group name.
                    q = q.OrderBy(p => p.Ten);


                    if (q != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q.ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Builds the list used to pick a material, with the same join and sort as
        /// GetListChatLieu(0). DonGia is not projected, so the view keeps its type default for
        /// price.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChatLieu>> GetListFormChonChatLieu()
        {
            ServiceObjectRepsonse<List<ViewChatLieu>> result = new ServiceObjectRepsonse<List<ViewChatLieu>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {

                    // The inner join again drops any material without a matching group row.
                    var q = (from x in db.ChatLieus
                             join y in db.NhomChatLieus on x.NhomChatLieu_Id equals y.Id
                             select new ViewChatLieu()
                             {
                                 Id = x.Id,
                                 Ma = x.Ma,
                                 Ten = x.Ten,
                                 TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                                 TenNhomChatLieu = y.Ten
                             }).OrderBy(p => p.Ten);


                    if (q != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q.ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Returns the full material entity for an Id. When no row matches, the method sets no
        /// StatusCode.
        /// </summary>
        public ServiceObjectRepsonse<ChatLieu> GetChatLieuById(int Id)
        {
            ServiceObjectRepsonse<ChatLieu> result = new ServiceObjectRepsonse<ChatLieu>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // More than one match would make SingleOrDefault throw, which the catch turns
                    // into Exception.
                    var q = db.ChatLieus.SingleOrDefault(p => p.Id == Id);

                    if (q != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q;
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Returns full material entities for one group, unsorted. A group with no materials gives
        /// Success with an empty list.
        /// </summary>
        public ServiceObjectRepsonse<List<ChatLieu>> GetChatLieuByNhomChatLieuId(int NhomChatLieu_Id)
        {
            ServiceObjectRepsonse<List<ChatLieu>> result = new ServiceObjectRepsonse<List<ChatLieu>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {

                    // The query runs when ToList is called below, while the context is still open.
                    var q = db.ChatLieus.Where(p => p.NhomChatLieu_Id == NhomChatLieu_Id);

                    if (q != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q.ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Reports Success only when no material already uses MaChatLieu. KhoaChatLieu 0 checks all
        /// rows, for a new record, and any other value leaves that material out, for an edit.
        /// </summary>
        public ServiceResponse CheckMaChatLieuIsNotExist(string MaChatLieu, int KhoaChatLieu = 0)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {

                    // Unlike InsertChatLieu, this check does not exempt an empty code. Passing ""
                    // returns no Success if any stored material has an empty Ma.
                    bool isExist = db.ChatLieus.Any(p => p.Ma == MaChatLieu && (KhoaChatLieu == 0 || p.Id != KhoaChatLieu));
                    // When a match exists the method sets no StatusCode or Description, so callers
                    // must treat anything other than Success as taken.
                    if (!isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        return result;
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Checks name uniqueness the same way CheckMaChatLieuIsNotExist checks codes. KhoaChatLieu
        /// 0 means a new record and any other value leaves that material out of the check.
        /// </summary>
        public ServiceResponse CheckTenChatLieuIsNotExist(string TenChatLieu, int KhoaChatLieu = 0)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {

                    // The comparison is on the whole name across all groups. For example, name
                    // "Decal" with KhoaChatLieu 4 passes if the only "Decal" row is material 4.
                    bool isExist = db.ChatLieus.Any(p => p.Ten == TenChatLieu && (KhoaChatLieu == 0 || p.Id != KhoaChatLieu));
                    if (!isExist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        return result;
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Lists the lines of one delivery (GiaoHang) that still have quantity left to return,
        /// joined with material code and name, for a user to tick off as returns. SoChungTuHDBH is
        /// copied onto each row and not used in the query.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewChatLieuChonTraLai>> GetListChatLieuChonTraLai(Guid GiaoHang_Id, string SoChungTuHDBH)
        {
            ServiceObjectRepsonse<List<ViewChatLieuChonTraLai>> result = new ServiceObjectRepsonse<List<ViewChatLieuChonTraLai>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // Only lines where SoLuongDaTraLai < SoLuong are kept. In SQL, that comparison
                    // is not true when either column is null, so such lines are left out. Chon
                    // starts false on every row so nothing is selected by default.
                    var q = (from x in db.GiaoHangChiTiets.Where(p => p.GiaoHang_Id == GiaoHang_Id && p.SoLuongDaTraLai < p.SoLuong)
                             join y in db.ChatLieus on x.ChatLieu_Id equals y.Id
                             select new ViewChatLieuChonTraLai()
                             {
                                 // SoLuong here is the quantity still returnable. For example, a
                                 // line delivered with 10 and with 3 already returned appears with
                                 // SoLuong 7, and DonGia is carried over from the delivery line,
                                 // not from the material.
                                 LineNo = x.LineNo,
                                 Id = x.Id,
                                 GiaoHang_Id = (x.GiaoHang_Id ?? Guid.NewGuid()),
                                 SoChungTuGiaoHang = SoChungTuHDBH,
                                 Chon = false,
                                 ChatLieu_Id = x.ChatLieu_Id ?? 0,
                                 KhoIn = x.KhoIn ?? 0,
                                 ChieuDai = x.ChieuDai ?? 0,
                                 MaChatLieu = y.Ma,
                                 TenChatLieu = y.Ten,
                                 TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                                 SoM2 = x.SoM2 ?? 0,
                                 SoLuong = (x.SoLuong ?? 0) - (x.SoLuongDaTraLai ?? 0),  //SoLuong = SoLuong giao hang - SoLuong da tra lai         
                                 DonGia = x.DonGia ?? 0
                             }).OrderBy(p => p.Id);

                    // Rows are sorted by the detail line Id. An empty result still gives Success
                    // with an empty list.
                    if (q != null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q.ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Looks up a material by scanned code and builds a new quote detail line
        /// (ViewBaoGiaChiTiet). No database row is written, and the line gets a fresh Guid as its
        /// Id.
        /// </summary>
        public ServiceObjectRepsonse<ViewBaoGiaChiTiet> GetChatLieuByBarcodeViewBaoGia(string strBarcode)
        {
            ServiceObjectRepsonse<ViewBaoGiaChiTiet> result = new ServiceObjectRepsonse<ViewBaoGiaChiTiet>();
            ViewBaoGiaChiTiet viewModel = new ViewBaoGiaChiTiet();
            ChatLieu chatLieu = new ChatLieu();
            DonViTinh donViTinh = new DonViTinh();

            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // The barcode must equal Ma exactly. Several materials sharing that code would
                    // make SingleOrDefault throw, and the catch reports Exception.
                    chatLieu = db.ChatLieus.SingleOrDefault(p => p.Ma == strBarcode);
                    // An unknown barcode returns Error with no Description, so the caller has to
                    // supply its own message.
                    if (chatLieu == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        return (result);
                    }

                    // The line starts as one unit at the material's price with zero print width,
                    // length and area. TienHang and ThanhTien therefore both equal DonGia, and a
                    // null price gives 0 in all three.
                    viewModel = new ViewBaoGiaChiTiet()
                    {
                        Id = Guid.NewGuid(),
                        ChatLieu_Id = chatLieu.Id,
                        MaChatLieu = chatLieu.Ma.Trim(),
                        TenChatLieu = chatLieu.Ten.Trim(),
                        KhoIn = 0,
                        ChieuDai = 0,
                        TinhDonGiaTheoM2 = chatLieu.TinhDonGiaTheoM2 ?? false,
                        SoM2 = 0,
                        SoLuong = 1,
                        DonGia = chatLieu.DonGia ?? 0,
                        TienHang = chatLieu.DonGia ?? 0,
                        ThanhTien = chatLieu.DonGia ?? 0,
                        GhiChu = "",
                        NoiDungIn = "",
                        GiaCong = "",
                    };

                    // The return inside the using block disposes the context before the response
                    // reaches the caller.
                    result.StatusCode = ServiceResponseStatusCode.Success;
                    result.ObjectValue = viewModel;
                    return (result);
                }

            }
            catch (Exception ex)
            {
                // This also catches a NullReferenceException from Trim when the found material has
                // a null Ma or Ten.
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Builds a production order detail line (ViewLenhSanXuatChiTiet) from a scanned code. It
        /// follows the same lookup and Error path as the quote version, but the line carries no
        /// price fields.
        /// </summary>
        public ServiceObjectRepsonse<ViewLenhSanXuatChiTiet> GetChatLieuByBarcodeViewLenhSanXuat(string strBarcode)
        {
            ServiceObjectRepsonse<ViewLenhSanXuatChiTiet> result = new ServiceObjectRepsonse<ViewLenhSanXuatChiTiet>();
            ViewLenhSanXuatChiTiet viewModel = new ViewLenhSanXuatChiTiet();
            ChatLieu chatLieu = new ChatLieu();
            DonViTinh donViTinh = new DonViTinh();

            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    chatLieu = db.ChatLieus.SingleOrDefault(p => p.Ma == strBarcode);
                    if (chatLieu == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        return (result);
                    }

                    // Quantity starts at 1 and all size fields at 0. Only code and name are copied
                    // from the material, trimmed of surrounding spaces.
                    viewModel = new ViewLenhSanXuatChiTiet()
                    {
                        Id = Guid.NewGuid(),
                        ChatLieu_Id = chatLieu.Id,
                        MaChatLieu = chatLieu.Ma.Trim(),
                        TenChatLieu = chatLieu.Ten.Trim(),
                        KhoIn = 0,
                        ChieuDai = 0,
                        SoM2 = 0,
                        SoLuong = 1,
                        GhiChu = "",
                        NoiDungIn = "",
                        GiaCong = "",
                    };

                    result.StatusCode = ServiceResponseStatusCode.Success;
                    result.ObjectValue = viewModel;
                    return (result);
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Builds a request detail line (ViewDeNghiChiTiet) from a scanned code, priced like the
        /// quote line. It also sets SoLuongXuatKho to 0, so nothing counts as issued from stock
        /// yet.
        /// </summary>
        public ServiceObjectRepsonse<ViewDeNghiChiTiet> GetChatLieuByBarcodeViewDeNghi(string strBarcode)
        {
            ServiceObjectRepsonse<ViewDeNghiChiTiet> result = new ServiceObjectRepsonse<ViewDeNghiChiTiet>();
            ViewDeNghiChiTiet viewModel = new ViewDeNghiChiTiet();
            ChatLieu chatLieu = new ChatLieu();
            DonViTinh donViTinh = new DonViTinh();

            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    chatLieu = db.ChatLieus.SingleOrDefault(p => p.Ma == strBarcode);
                    if (chatLieu == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        return (result);
                    }

                    // With SoLuong 1 and no size entered, TienHang and ThanhTien start equal to
                    // the material's DonGia, or 0 when that price is null.
                    viewModel = new ViewDeNghiChiTiet()
                    {
                        Id = Guid.NewGuid(),
                        ChatLieu_Id = chatLieu.Id,
                        MaChatLieu = chatLieu.Ma.Trim(),
                        TenChatLieu = chatLieu.Ten.Trim(),
                        KhoIn = 0,
                        ChieuDai = 0,
                        TinhDonGiaTheoM2 = chatLieu.TinhDonGiaTheoM2 ?? false,
                        SoM2 = 0,
                        SoLuong = 1,
                        SoLuongXuatKho = 0,
                        DonGia = chatLieu.DonGia ?? 0,
                        TienHang = chatLieu.DonGia ?? 0,
                        ThanhTien = chatLieu.DonGia ?? 0,
                        GhiChu = "",
                        NoiDungIn = "",
                        GiaCong = "",
                    };

                    result.StatusCode = ServiceResponseStatusCode.Success;
                    result.ObjectValue = viewModel;
                    return (result);
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Builds a delivery detail line (ViewGiaoHangChiTiet) from a scanned code. SoLuongDaTraLai
        /// starts at 0, so GetListChatLieuChonTraLai offers the full delivered quantity for return
        /// once such a line is saved.
        /// </summary>
        public ServiceObjectRepsonse<ViewGiaoHangChiTiet> GetChatLieuByBarcodeViewGiaoHang(string strBarcode)
        {
            ServiceObjectRepsonse<ViewGiaoHangChiTiet> result = new ServiceObjectRepsonse<ViewGiaoHangChiTiet>();
            ViewGiaoHangChiTiet viewModel = new ViewGiaoHangChiTiet();
            ChatLieu chatLieu = new ChatLieu();

            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    chatLieu = db.ChatLieus.SingleOrDefault(p => p.Ma == strBarcode);
                    if (chatLieu == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        return (result);
                    }
                    // Priced the same way as the quote line: one unit at DonGia, with TienHang and
                    // ThanhTien equal to it.
                    viewModel = new ViewGiaoHangChiTiet()
                    {
                        Id = Guid.NewGuid(),
                        ChatLieu_Id = chatLieu.Id,
                        MaChatLieu = chatLieu.Ma.Trim(),
                        TenChatLieu = chatLieu.Ten.Trim(),
                        KhoIn =0,
                        ChieuDai = 0,
                        TinhDonGiaTheoM2 = chatLieu.TinhDonGiaTheoM2 ?? false,
                        SoM2 = 0,
                        SoLuong = 1,
                        SoLuongDaTraLai = 0,
                        DonGia = chatLieu.DonGia ?? 0,
                        TienHang = chatLieu.DonGia ?? 0,
                        ThanhTien = chatLieu.DonGia ?? 0,
                        GhiChu = "",
                        NoiDungIn = "",
                        GiaCong = "",
                    };

                    result.StatusCode = ServiceResponseStatusCode.Success;
                    result.ObjectValue = viewModel;
                    return (result);
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        /// <summary>
        /// Builds a customer return detail line (ViewKhachTraHangChiTiet) from a scanned code.
        /// Unlike the other barcode methods, it sets all three money fields to 0 instead of copying
        /// the material's price.
        /// </summary>
        public ServiceObjectRepsonse<ViewKhachTraHangChiTiet> GetChatLieuByBarcodeViewKhachTraHang(string strBarcode)
        {
            ServiceObjectRepsonse<ViewKhachTraHangChiTiet> result = new ServiceObjectRepsonse<ViewKhachTraHangChiTiet>();
            ViewKhachTraHangChiTiet viewModel = new ViewKhachTraHangChiTiet();
            ChatLieu chatLieu = new ChatLieu();

            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    chatLieu = db.ChatLieus.SingleOrDefault(p => p.Ma == strBarcode);
                    if (chatLieu == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Error;
                        return (result);
                    }
                    // Only code, name and the per-square-metre flag come from the material. Prices
                    // start at 0 and are left for the caller to enter.
                    viewModel = new ViewKhachTraHangChiTiet()
                    {
                        Id = Guid.NewGuid(),
                        ChatLieu_Id = chatLieu.Id,
                        MaChatLieu = chatLieu.Ma.Trim(),
                        TenChatLieu = chatLieu.Ten.Trim(),
                        KhoIn = 0,
                        ChieuDai = 0,
                        TinhDonGiaTheoM2 = chatLieu.TinhDonGiaTheoM2 ?? false,
                        SoM2 = 0,
                        SoLuong = 1,
                        DonGia = 0,
                        TienHang = 0,
                        ThanhTien = 0,
                        GhiChu = "",
                    };

                    result.StatusCode = ServiceResponseStatusCode.Success;
                    result.ObjectValue = viewModel;
                    return (result);
                }

            }
            catch (Exception ex)
            {
                result.Description = ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return (result);
        }
        #endregion
    }
}
