using System.Collections.Generic;

namespace Scripts.Entity
{
	public class GaborData
	{
		public List<string> GrayStringList;
		public List<string> WhiteStringList;
		public float FiveCMPixel;
		public float TenCMPixel;
		public string NMT;
		public int PPI;
	}
}
