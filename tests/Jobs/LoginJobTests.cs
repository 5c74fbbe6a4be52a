using System;
using System.Collections.Generic;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The login job through the program's own classes as Program.Main joins them, against the SAP
    /// stand-in (stubs/SapWas, its users from SapWasData.txt) started by the test on a free loopback port.
    /// </summary>
    [Collection("Logger")]
    public class LoginJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void LoginOpensTheMainMenuWithTheEntriesOfTheUsersCodes()
        {
            // typed in small letters: the login takes the user in capitals
            List<string> dialogs = program.LogIn("mueller", "geheim", "1000");

            Assert.Empty(dialogs);
            GlSelectApplicationView menu = Assert.IsType<GlSelectApplicationView>(program.ShownView);
            // Only controls tagged with a Transactions value are entries. ExitBabel is expected
            // because its button carries such a tag too.
            List<Transactions> entries = StandInProgram.Shown(menu).FindAll(c => c.Tag is Transactions).ConvertAll(c => (Transactions)c.Tag);
            // Both sides are sorted, so the order of the menu does not matter.
            entries.Sort();
            // MUELLER's codes in SapWasData.txt; OFFLINEDELIVERY has no entry in the menu
            List<Transactions> codes = new List<Transactions> { Transactions.OnlineDelivery, Transactions.Picking, Transactions.LoadVehicle,
                Transactions.Filling, Transactions.MasterdataMaintenance, Transactions.StockTaking, Transactions.Sorting, Transactions.Testing, Transactions.ExitBabel };
            codes.Sort();
            Assert.Equal(codes, entries);
        }

        [Fact]
        public void AWrongPasswordShowsTheServersMessageAndKeepsTheLoginScreen()
        {
            List<string> dialogs = program.LogIn("MUELLER", "falsch", "1000");

            Assert.Contains(dialogs, text => text.Contains("Wrong password for user MUELLER"));
            Assert.IsType<GlLoginView>(program.ShownView);
            // A failed login leaves no user in the session.
            Assert.Null(BabelSession.Instance.User);
        }
    }
}
