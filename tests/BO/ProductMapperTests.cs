using Vallalor.Babel.BO.Util;
using Xunit;

namespace Babel.Tests.BO
{
    /// <summary>
    /// Deliveries and master data maintenance find the empty product of a full one and back.
    /// </summary>
    public class ProductMapperTests
    {
        [Fact]
        public void FullMapsToItsEmptyAndAnEmptyToItsOnlyFull()
        {
            ProductMapper mapper = new ProductMapper("1000");
            mapper.ProductMappings.Add(new ProductMapping("1000", "OXY50", "CYL50"));
            mapper.ProductMappings.Add(new ProductMapping("1000", "ARG50", "CYL50"));
            mapper.ProductMappings.Add(new ProductMapping("1000", "CO2B", "BUN12"));
            // Called after the adds so that the lookups see all three mappings.
            mapper.RereadHashes();

            Assert.Equal("CYL50", mapper.GetEmpty("OXY50"));
            // An unknown full product gives null, while an empty product with no single full one
            // gives an empty string.
            Assert.Null(mapper.GetEmpty("UNKNOWN"));
            Assert.Equal("CO2B", mapper.GetFull("BUN12"));
            // several gases fill the same empty cylinder: no full product of its own
            Assert.Equal(string.Empty, mapper.GetFull("CYL50"));
        }
    }
}
