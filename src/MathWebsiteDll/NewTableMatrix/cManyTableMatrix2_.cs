/*
 * Keeps a fixed-size grid of matrix entries, each recording one matrix with its size, class name,
 * symbol and tag settings. The constructor sizes the grid, then AddMatrix or AddMatrixTag fills
 * single cells, replacing whatever entry was there; cells never filled stay null.
 */
using MathWebsiteCommon.MatriX ;
namespace MathWebsiteDll.NewTableMatrix
{
	public class cManyTableMatrix2_ //用對象集合批次呈現矩陣-在表格內以行列呈現
	{
		/// <summary>
		/// Indexed [row, column]; its size is fixed by the constructor.
		/// </summary>
		public cManyTableMatrix_[,] CombMatrixs ;
		public int         TableRow ;
		public int         TableCol ;

		/// <summary>
		/// Negative sizes make the array allocation throw.
		/// </summary>
		public cManyTableMatrix2_ (int TableMaxRow,int TableMaxCol) 
		{
			TableRow =  TableMaxRow ;
			TableCol =  TableMaxCol ;
			CombMatrixs = new cManyTableMatrix_ [TableMaxRow,TableMaxCol] ;
		}
		/// <summary>
		/// The TableRow and TableCol parameters hide the fields of the same name; a position
		/// outside the grid throws IndexOutOfRangeException.
		/// </summary>
		public void AddMatrix (object matrix,int TotalRow, int TotalColum ,int TableRow , int TableCol,string ClassName_="TDNew",string Symbol_="",bool PositionF =true,bool bTagged = false ,int iTagID =0,bool StringMatrix = false )
		{
			CombMatrixs[TableRow,TableCol] = new cManyTableMatrix_ () ;
			CombMatrixs[TableRow,TableCol].CombMatrixs = matrix   ;
			CombMatrixs[TableRow,TableCol].MatrixRow    = TotalRow ;
			CombMatrixs[TableRow,TableCol].MatrixCol    = TotalColum ;
			CombMatrixs[TableRow,TableCol].Symbol  = Symbol_ ;
			CombMatrixs[TableRow,TableCol].SymbolFront  = PositionF ;//在前
			CombMatrixs[TableRow,TableCol].ClassName = ClassName_;
			CombMatrixs[TableRow,TableCol].IsStringMatrix = StringMatrix;
			CombMatrixs[TableRow,TableCol].AddTag = bTagged;
			CombMatrixs[TableRow,TableCol].TagID = iTagID;
			CombMatrixs[TableRow,TableCol].eBracketType = cMatrix.BracketType_.eBoth_ ;
		}
		/// <summary>
		/// Unlike AddMatrix, tagging is forced on, and Symbol and SymbolFront keep the new entry's
		/// defaults.
		/// </summary>
		public void AddMatrixTag(object matrix, int TotalRow, int TotalColum, int TableRow, int TableCol, int iTagID, string ClassName_ = "TDNew", bool StringMatrix = false)
		{
			CombMatrixs[TableRow, TableCol] = new cManyTableMatrix_();
			CombMatrixs[TableRow, TableCol].CombMatrixs = matrix;
			CombMatrixs[TableRow, TableCol].MatrixRow = TotalRow;
			CombMatrixs[TableRow, TableCol].MatrixCol = TotalColum;
			CombMatrixs[TableRow, TableCol].ClassName = ClassName_;
			CombMatrixs[TableRow, TableCol].IsStringMatrix = StringMatrix;
			CombMatrixs[TableRow, TableCol].AddTag = true;
			CombMatrixs[TableRow, TableCol].TagID = iTagID;
			CombMatrixs[TableRow, TableCol].eBracketType = cMatrix.BracketType_.eBoth_;
		}
	}
}
