/*
 * Checks the exact text of the SQL WHERE fragments built for equality, IN lists and a date BETWEEN
 * clause.
 */
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class SQLWhereTests
    {
        [Fact]
        public void TaoWhere_DauNhay()
        {
            // The single quote is doubled, which is SQL escaping, and true adds the leading " AND
            // ".
            Assert.Equal(" AND Ma='A''b'", SQL_Where.TaoWhere("Ma", "A'b", true));
            // A whitespace-only value produces no condition at all.
            Assert.Equal("", SQL_Where.TaoWhere("Ma", " ", true));
        }

        [Fact]
        public void TaoWhere_In()
        {
            // Each comma-separated value is quoted separately, and false leaves out AND.
            Assert.Equal("Ma In('a','b')", SQL_Where.TaoWhere_In("Ma", "a,b", false));
            Assert.Equal("", SQL_Where.TaoWhere_In("Ma", "", true));
        }

        [Fact]
        public void NgayBetween()
        {
            // The expected text is matched exactly, including its doubled space.
            Assert.Equal(" dbo.ConvertDate(NgayCT)  BETWEEN dbo.ConvertDate(@TuNgay) AND dbo.ConvertDate(@DenNgay) ", MyDateTime.BuilDateWhere_Between("NgayCT"));
        }
    }
}
