using System;
using System.Globalization;
using System.Threading;

namespace RenviRex.Tests
{
    // Đặt văn hóa (culture) cho luồng hiện tại trong một khối using, rồi trả lại như cũ.
    class VanHoa : IDisposable
    {
        readonly CultureInfo cu = Thread.CurrentThread.CurrentCulture;

        public VanHoa(string ten)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(ten);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = cu;
        }
    }
}
