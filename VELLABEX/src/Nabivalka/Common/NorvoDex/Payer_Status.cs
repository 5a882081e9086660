/*
 * Reads payer status history from a SQLite database and picks the status in force now. GetStatuses
 * joins each status with its history rows, so one status can yield several items, one per history
 * period. ActualStatus then scans that list for the first period that covers the current local
 * time.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using VELLABEX.Domain.Base;

namespace VELLABEX.Nabivalka.Common.NorvoDex
{
	public class PayerStatusForDict
	{
		public PayerStatusForDict(int vellabexOrgStatusId, DateTime beginDate, DateTime expireDate, string orgCode, string statusName)
		{
			VELLABEXOrgStatusID = vellabexOrgStatusId;
			BeginDate = beginDate;
			ExpireDate = expireDate;
			StatusCode = orgCode;
			StatusFullName = statusName;
		}

		public int VELLABEXOrgStatusID { get; set; }
		public string StatusCode { get; set; }
		public string StatusFullName { get; set; }
		public DateTime BeginDate { get; set; }
		public DateTime ExpireDate { get; set; }
	}

	public class PayerStatusForDictHelpers
	{
		private readonly string _connStr;

		public PayerStatusForDictHelpers(string connStr)
		{
			_connStr = connStr;
		}

		public PayerStatusForDict ActualStatus()
		{
			var items = GetStatuses();

			var actualDate = DateTime.Now;

			// Returns null when no period matches. A missing end date is read as DateTime.MinValue
			// and treated as open-ended. A missing begin date also becomes MinValue, so it always
			// passes the lower bound.
			return items.Find(item => item.BeginDate <= actualDate && (actualDate <= item.ExpireDate || item.ExpireDate == DateTime.MinValue));
		}

		public List<PayerStatusForDict> GetStatuses()
		{
			var items = new List<PayerStatusForDict>();
			using (var conn = new SQLiteConnection(_connStr))
			{
				conn.Open();
				using (var cmd = new SQLiteCommand(@"SELECT s.vellabexOrgStatusId, sh.beginDate, sh.endDate, s.vellabexOrgCode, s.vellabexOrgKindName, s.vellabexOrgSubKindName, s.vellabexOrgTypeName " +
					"FROM tblVELLABEXOrgStatus s, tblPayerStatusHist sh WHERE s.vellabexOrgStatusId = sh.vellabexOrgStatusId ", conn))
				using (var reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleResult))
				{
					while (reader.Read())
					{
						// Joins the present name parts with ". ", so kind A, subkind B and a null
						// type give "A. B".
						var statusFullName = reader["vellabexOrgKindName"] == DBNull.Value ? "" : reader["vellabexOrgKindName"].ToString();

						statusFullName += reader["vellabexOrgSubKindName"] == DBNull.Value ? "" : (". " + reader["vellabexOrgSubKindName"]);
						statusFullName += reader["vellabexOrgTypeName"] == DBNull.Value ? "" : (". " + reader["vellabexOrgTypeName"]);

						// Null columns become fallback values (the int marker from BaseDTO,
						// MinValue, or an empty code) instead of failing the read.
						var payerStatus = new PayerStatusForDict(!reader.IsDBNull(0) ? reader.GetInt16(0) : BaseDTO.Int_NullValue,
							!reader.IsDBNull(1) ? reader.GetDateTime(1) : DateTime.MinValue,
							!reader.IsDBNull(2) ? reader.GetDateTime(2) : DateTime.MinValue,
							reader["vellabexOrgCode"] == DBNull.Value ? "" : reader["vellabexOrgCode"].ToString(),
							statusFullName);
						items.Add(payerStatus);
					}
				}
			}
			return items;
		}
	}
}
