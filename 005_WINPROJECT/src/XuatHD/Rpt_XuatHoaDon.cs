/*
 * Gives typed access to a Crystal Reports layout embedded in this assembly as
 * "Rpt_XuatHoaDon.rpt". The base ReportClass finds the layout through the resource names given
 * here. Each property then returns a section or parameter field by a fixed position, so every
 * index must match the order stored in the layout. Nothing is cached in this class: each getter
 * reads from ReportDefinition or DataDefinition on every access. The overridden properties have
 * empty setters, so assigning to them has no effect.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace WIN_PROJECT.XuatHD
{
    public class Rpt_XuatHoaDon : ReportClass
    {
        /// <summary>
        /// The constructor is empty; loading the layout is left to ReportClass, which uses the
        /// resource names below.
        /// </summary>
        public Rpt_XuatHoaDon()
        {
        }
        public override string ResourceName
        {
            get
            {
                // Short file name of the embedded layout. It is fixed, because the setter ignores
                // assigned values.
                return "Rpt_XuatHoaDon.rpt";
            }
            set
            {
            }
        }
        public override bool NewGenerator
        {
            get
            {
                // NewGenerator is fixed at true, and the empty setter keeps it that way.
                return true;
            }
            set
            {
            }
        }
        public override string FullResourceName
        {
            get
            {
                // Full manifest name, made of the namespace plus the file name. If the .rpt file
                // moves to another folder or namespace, its embedded name changes and will no
                // longer match this string.
                return "WIN_PROJECT.XuatHD.Rpt_XuatHoaDon.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Sections are read by position, 0 to 5, in the layout's order. Adding, removing or
        /// reordering sections in the designer shifts which Section each property returns.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }
        /// <summary>
        /// Named as the page header, this section sits at position 1; the other section properties
        /// have generic names, so only their index identifies them.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }
        /// <summary>
        /// Position 5 is the highest section index read, so the layout must have at least six
        /// sections for every section property to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[5];
            }
        }
        /// <summary>
        /// Parameter fields are read by their position in the layout, starting at 0. If a parameter
        /// is added or removed before one of these positions, a property quietly returns a
        /// different field. It throws only when the list becomes shorter than the index.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RNgay
        {
            get
            {
                return base.DataDefinition.ParameterFields[0];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RThang
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RNam
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }
        /// <summary>
        /// Positions 3 to 6 directly follow the first three, so every index from 0 to 26 is used
        /// exactly once.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RNguoiMuaHang
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RTenDonVi
        {
            get
            {
                return base.DataDefinition.ParameterFields[4];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RPTTT
        {
            get
            {
                return base.DataDefinition.ParameterFields[5];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RDiaChi
        {
            get
            {
                return base.DataDefinition.ParameterFields[6];
            }
        }
        /// <summary>
        /// R1 to R14 take the consecutive positions 7 to 20, so Parameter_Rn is at index n + 6. For
        /// example, Parameter_R10 reads index 16.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R1
        {
            get
            {
                return base.DataDefinition.ParameterFields[7];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R2
        {
            get
            {
                return base.DataDefinition.ParameterFields[8];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R3
        {
            get
            {
                return base.DataDefinition.ParameterFields[9];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R4
        {
            get
            {
                return base.DataDefinition.ParameterFields[10];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R5
        {
            get
            {
                return base.DataDefinition.ParameterFields[11];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R6
        {
            get
            {
                return base.DataDefinition.ParameterFields[12];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R7
        {
            get
            {
                return base.DataDefinition.ParameterFields[13];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R8
        {
            get
            {
                return base.DataDefinition.ParameterFields[14];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R9
        {
            get
            {
                return base.DataDefinition.ParameterFields[15];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R10
        {
            get
            {
                return base.DataDefinition.ParameterFields[16];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R11
        {
            get
            {
                return base.DataDefinition.ParameterFields[17];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R12
        {
            get
            {
                return base.DataDefinition.ParameterFields[18];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R13
        {
            get
            {
                return base.DataDefinition.ParameterFields[19];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_R14
        {
            get
            {
                return base.DataDefinition.ParameterFields[20];
            }
        }
        /// <summary>
        /// Position 21 comes directly after R14 at 20.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RSoTaiKhoan
        {
            get
            {
                return base.DataDefinition.ParameterFields[21];
            }
        }
        /// <summary>
        /// Positions 22 to 26 end the list.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RTienHang
        {
            get
            {
                return base.DataDefinition.ParameterFields[22];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RBangChu
        {
            get
            {
                return base.DataDefinition.ParameterFields[23];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RTienThue
        {
            get
            {
                return base.DataDefinition.ParameterFields[24];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RTongCong
        {
            get
            {
                return base.DataDefinition.ParameterFields[25];
            }
        }
        /// <summary>
        /// Index 26 is the highest one read, so the layout needs at least 27 parameter fields for
        /// this getter to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RVAT
        {
            get
            {
                return base.DataDefinition.ParameterFields[26];
            }
        }
    }
}
