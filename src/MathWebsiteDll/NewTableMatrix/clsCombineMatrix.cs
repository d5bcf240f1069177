/*
 * Plain data holders for matrix output: CombineMatrix carries one matrix object with its size and
 * display options, and cManyTableMatrix_ carries a group of them with shared settings. The
 * constructors only copy arguments into fields.
 */
using System;
using MathWebsiteCommon.MatriX;

namespace MathWebsiteDll.NewTableMatrix
{
    public class CombineMatrix
    {
        /// <summary>
        /// Declared dynamic, so member access on the stored matrix is resolved at run time, not
        /// checked at compile time.
        /// </summary>
        public dynamic Matrix;
        public int Row;
        public int col;
        public string symbol;
        public bool bWithHeader;
        public string sHeaderName;
        public bool bAddTag;
        public int iTagID;

        public cMatrix.BracketType_ eBracketType;


        /// <summary>
        /// The bracket style is always eBoth_ here; header and tag settings come from the optional
        /// arguments.
        /// </summary>
        public CombineMatrix(Object Matrix_, int Row_, int Col_, string symbol_ = "" ,bool withHeader_ = false, string HeaderName = "",bool IsTagged = false, int TagId = 0)
        {
            this.Matrix = Matrix_;
            this.Row = Row_;
            this.col = Col_;
            this.symbol = symbol_;
            this.eBracketType = cMatrix.BracketType_.eBoth_;
            this.bWithHeader = withHeader_;
            this.sHeaderName = HeaderName;
            this.bAddTag = IsTagged;
            this.iTagID = TagId;
        }

        /// <summary>
        /// Takes only a bracket style; header and tag are switched off and the tag id is -1, unlike
        /// the other constructor's default of 0.
        /// </summary>
        public CombineMatrix(Object Matrix_, int Row_, int Col_, cMatrix.BracketType_ BracketType_)
        {
            this.Matrix = Matrix_;
            this.Row = Row_;
            this.col = Col_;
            this.symbol = "";
            this.eBracketType = BracketType_;
            this.bWithHeader = false;
            this.sHeaderName = "";
            this.bAddTag = false;
            this.iTagID = -1;
        }
    }

    public class cManyTableMatrix_
    {
        public dynamic CombMatrixs;
        public int MatrixRow;
        public int MatrixCol;
        public string Symbol;
        public string ClassName;
        public bool SymbolFront;
        public bool IsStringMatrix;
        public bool AddTag = false;
        public int TagID;

        public cMatrix.BracketType_ eBracketType;
    }
}
