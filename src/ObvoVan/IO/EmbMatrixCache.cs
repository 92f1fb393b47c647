using System;
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;


namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for EmbMatrixCache.
	/// </summary>
	public class EmbMatrixCache
	{
		private static Hashtable embMatrixes;
		private static Hashtable embMatrixDetails;

		public EmbMatrixCache()
		{
		}

	

		/// <summary>
		/// Each matrix file named in matrixes.xml is keyed by the Id inside it, not by its file
		/// name; two files with one Id make Add throw.
		/// </summary>
		public static void Cache()
		{
    		embMatrixes = new Hashtable();
			embMatrixDetails = new Hashtable();

			IList matrixNames = EmbMatrixesParser.Parse(DirInfo.GetExePath()+@"resources\matrix\emb\matrixes.xml");
			string fileName;
			IList matrix;
			EmbMatrixDetailDto matrixDetails;
			foreach(string matrixName in matrixNames)
			{
				fileName = DirInfo.GetExePath()+@"resources\matrix\emb\"+matrixName+".xml";
				matrix = EmbMatrixParser.Parse(fileName);
				// Details come from the parser's last parse, so this must follow the Parse call
				// for the same file.
				matrixDetails = EmbMatrixParser.GetMatrixDetails();
				
				embMatrixes.Add(matrixDetails.Id, matrix);
				embMatrixDetails.Add(matrixDetails.Id, matrixDetails);

			}
		}

		
		public static IList GetMatrix(string name)
		{
			return (IList)embMatrixes[name];
		}

		public static EmbMatrixDetailDto GetMatrixDetail(string name)
		{
			return (EmbMatrixDetailDto)embMatrixDetails[name];
		}


		/// <summary>
		/// Rows must be in ascending break point order. With breaks 12, 24, 48: quantity 30 picks
		/// the 24 row, 100 picks the last row. A quantity below the first break takes the first row;
		/// an unknown matrix gives a zero detail.
		/// </summary>
		public static EmbDetailDto GetEmbDetailDto(string matrix, int quantity)
		{
			IList embMatrix = (IList)embMatrixes[matrix];

			if(null==embMatrix)
				return new EmbDetailDto(0, 0);

			for(int ix=0;ix<embMatrix.Count;ix++)
			{
				EmbDetailDto embDetail = (EmbDetailDto)embMatrix[ix];

				//the upper range
				if(ix==embMatrix.Count-1)
					return embDetail;

				int lowerRange = embDetail.BreakPoint;
				EmbDetailDto nextDetail = (EmbDetailDto)embMatrix[ix+1];
				int upperRange = nextDetail.BreakPoint;
				
				if((quantity >= lowerRange || ix==0) && quantity<upperRange)
					return embDetail;
			}
			
			return null;

		}

		public static IList GetAllMatrixNames()
		{	
			ArrayList allMatrixNames = new ArrayList(embMatrixes.Keys);
			allMatrixNames.Sort();
			return allMatrixNames;
		}

	}
}
