/*
 * Maps the stock views and the table-valued function vFN_TonKhoChiTiet onto the context, so LINQ
 * queries over them are translated to SQL like those over the tables.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using WIN_PROJECT.Models.View;

    public partial class QUARIRELEntities
    {
        /// <summary>
        /// The stock views; they are read only.
        /// </summary>
        public DbSet<ViewTonKho> ViewTonKho { get; set; }
        public DbSet<ViewTonKhoChiTiet> ViewTonKhoChiTiet { get; set; }

        /// <summary>
        /// The table-valued function vFN_TonKhoChiTiet, composed into the query like a set, so it
        /// runs when the result is enumerated.
        /// </summary>
        [DbFunction("QUARIRELEntities", "vFN_TonKhoChiTiet")]
        public IQueryable<vFN_TonKhoChiTiet_Result> vFN_TonKhoChiTiet(DateTime? tuNgay, DateTime? denNgay, int? vungMienId)
        {
            // A missing date becomes a parameter that has a type but no value, which reaches the
            // function as NULL. The parameter is still passed, so the function always gets its
            // three arguments.
            var tuNgayParameter = tuNgay.HasValue ?
                new ObjectParameter("tuNgay", tuNgay) :
                new ObjectParameter("tuNgay", typeof(DateTime));
            var denNgayParameter = denNgay.HasValue ?
                new ObjectParameter("denNgay", denNgay) :
                new ObjectParameter("denNgay", typeof(DateTime));
            var vungMienIdParameter = vungMienId.HasValue ?
                new ObjectParameter("vungMienId", vungMienId) :
                new ObjectParameter("vungMienId", typeof(int));

            // The names after @ in the text must match the three ObjectParameter names. The
            // function name is qualified by the model's container, QUARIRELEntities.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<vFN_TonKhoChiTiet_Result>("[QUARIRELEntities].[vFN_TonKhoChiTiet](@tuNgay, @denNgay, @vungMienId)", tuNgayParameter, denNgayParameter, vungMienIdParameter);
        }
    }
}
