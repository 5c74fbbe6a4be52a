/*
 * Checks the validator picked for a cylinder under master data maintenance. The cylinder has no
 * next test date, sparse client data and a 31 February manufacturing date, and each of these must
 * be reported. A wrong plant must not be reported, because the cylinder's company and plant match
 * the session's. The session's user and plant are replaced for the test and restored in finally.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Xunit;

namespace Babel.Tests.Workflow
{
    /// <summary>
    /// Master data maintenance goes by the errors the validator reports for a scanned container.
    /// </summary>
    [Collection("Session")]
    public class ValidatorTests
    {
        [Fact]
        public void CylinderWithoutTestDateAndWithImpossibleManufacturingDateIsReported()
        {
            BabelSession session = BabelSession.Instance;
            User user = session.User;
            Plant plant = session.Plant;
            try
            {
                session.User = new User();
                session.User.CompanyCode = "1000";
                session.Plant = new Plant();
                session.Plant.Werks = "1001";

                Cylinder cylinder = new Cylinder();
                cylinder.ContainerId = "4711";
                cylinder.CompanyCode = "1000";
                cylinder.Plant = "1001";
                // 31 February does not exist, and the error expected for it is
                // WrongDateTimeFormat.
                cylinder.ManufDate = "31.02.2020";

                IValidator validator = ValidatorFactory.Instance.GetValidator(cylinder);
                validator.Validate(Transactions.MasterdataMaintenance);

                Assert.True(validator.IsError(ValidatingError.MissingNextImpdate));
                Assert.True(validator.IsError(ValidatingError.IncompleteClientData));
                Assert.True(validator.IsError(ValidatingError.WrongDateTimeFormat));
                // This holds because the cylinder's company code 1000 and plant 1001 equal the
                // values set on the session above.
                Assert.False(validator.IsError(ValidatingError.WrongPlant));
            }
            finally
            {
                // Restores the shared session for the other tests in the Session collection.
                session.User = user;
                session.Plant = plant;
            }
        }
    }
}
