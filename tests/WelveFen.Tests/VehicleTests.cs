/*
 * Calls the vehicle client against a server started for each test, whose constructor sets the
 * vehicle API address in the environment. The tests check years, makes, models, trims, VIN lookups
 * and the parts list. Dispose closes the client before stopping the server, which clears the
 * address.
 */
using WelveFen.Services;
using Xunit;

namespace WelveFen.Tests
{
    public sealed class VehicleTests : IDisposable
    {
        /// <summary>
        /// _stub is declared first, so its initializer starts the server and sets the address
        /// before the client below is constructed.
        /// </summary>
        private readonly StubServer _stub = new();
        private readonly VehicleApiClient _api = new();

        // The tests stay synchronous: see StoreTest.
        private static T Run<T>(Func<Task<T>> call) => Task.Run(call).Result;

        public void Dispose()
        {
            _api.Dispose();
            _stub.Dispose();
        }

        [Fact]
        public void Years() =>
            Assert.Equal(new[] { "2012", "2015", "2018" }, Run(() => _api.GetYearsAsync()));

        [Fact]
        public void MakesForAYear() =>
            Assert.Equal(new[] { "Ford", "Land Rover", "Smith & Sons" }, Run(() => _api.GetMakesAsync("2015")));

        [Fact]
        public void ModelsForAYearAndAMakeWithASpaceOrAnAmpersand()
        {
            // The make holds a space and an ampersand, and it must reach the server intact for the
            // right model to come back.
            Assert.Equal(new[] { "Hauler" }, Run(() => _api.GetModelsAsync("2015", "Smith & Sons")));
            Assert.Equal(new[] { "Range Rover Sport" }, Run(() => _api.GetModelsAsync("2015", "Land Rover")));
        }

        [Fact]
        public void TrimsWithTheirDisplayText()
        {
            var full = Run(() => _api.GetTrimsAsync("2015", "Ford", "F-150"));
            Assert.Equal(new[] { "XL — 3.5L, 6 cyl, Automatic 6-spd, 4-Wheel Drive", "Lariat — 5.0L, 8 cyl, Automatic 6-spd, 4-Wheel Drive" },
                full.Select(t => t.DisplayText));

            var partial = Run(() => _api.GetTrimsAsync("2015", "Smith & Sons", "Hauler"));
            // A trim with only a cylinder count prints as just the dash and "8 cyl", so missing
            // values are dropped instead of shown empty.
            Assert.Equal("— 8 cyl", Assert.Single(partial).ToString());
        }

        [Fact]
        public void AVinThatDecodes()
        {
            var result = Run(() => _api.LookupVinAsync("2HGFB2F5XCH000001"));

            Assert.Null(result!.error);
            Assert.Equal(("2012", "Honda", "Civic", 1.8), (result.decoded!.year, result.decoded.make, result.decoded.model, result.decoded.engine_liters));
            Assert.Equal("LX", result.compatibility_match!.model);
            Assert.Equal(1, result.total_vehicle_variants_found);
        }

        [Fact]
        public void AVinThatCannotBeDecodedGetsError()
        {
            // With this VIN the result carries an error and no decoded vehicle.
            var result = Run(() => _api.LookupVinAsync("2HGFB2F5XAH000001"));

            Assert.NotNull(result!.error);
            Assert.Null(result.decoded);
        }

        [Fact]
        public void PartsInBothBodyShapes()
        {
            var expected = new[] { "Alternator", "Door Assembly", "Engine", "Headlight", "Starter", "Transmission" };
            Assert.Equal(expected, Run(() => _api.GetPartsAsync()));

            // A second server, started with --parts-array, answers in the other body shape. It
            // sets the address again, and the client built after it must yield the same list.
            using var arrayStub = new StubServer("--parts-array");
            using var arrayApi = new VehicleApiClient();
            Assert.Equal(expected, Run(() => arrayApi.GetPartsAsync()));
        }

        [Fact]
        public void AServerThatIsDownGivesEmptyResults()
        {
            // Pointing at port 1 on loopback, the test expects no server there. Each call must
            // return empty lists, or null for the VIN, rather than throw through Result.
            Environment.SetEnvironmentVariable("WELVEFEN_VEHICLE_API_URL", "http://127.0.0.1:1/cars_api/api");
            using var api = new VehicleApiClient();

            Assert.Empty(Run(() => api.GetYearsAsync()));
            Assert.Empty(Run(() => api.GetTrimsAsync("2015", "Ford", "F-150")));
            Assert.Null(Run(() => api.LookupVinAsync("2HGFB2F5XCH000001")));
            Assert.Empty(Run(() => api.GetPartsAsync()));
        }
    }
}
