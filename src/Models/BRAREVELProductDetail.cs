/*
 * Pairs a response status with a list of product entries, each with an id, name and URL; the
 * constructor makes both non-null, so callers can add entries straight away.
 */
using System.Collections.Generic;

namespace Models
{
	public class BRAREVELProductDetail
	{
		public ResponseStatus Response { get; set; }
		public List<ValuePackProductDetail> Products { get; set; }

		public BRAREVELProductDetail()
		{
			Response = new ResponseStatus();
			Products = new List<ValuePackProductDetail> ();
		}
	}

	public class ValuePackProductDetail
	{
		public string ProductId { get; set; }
		public string ProductName { get; set; }
		public string URL { get; set; }
	}
}
