// The start: opens Move In Setup in the console host and reads typed commands from standard input.
using System;
using Welririx.UI.Web;

namespace MoveInSetup.Example
{
    public static class Program
    {
        public static void Main()
        {
            new Host().Run(Console.In, Console.Out, "Welririx.Billing.ManageMoveInSetupApplet");
        }
    }
}
