/*
 * Resolves paths against the application's route table through a minimal fake request and context.
 * It checks three things: the root maps to Home/Index, an action path leaves id optional, and .axd
 * requests reach StopRoutingHandler.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

namespace CloudDriveWeb.Tests
{
    public class RouteTests
    {
        private class FakeRequest : HttpRequestBase
        {
            public string AppRelativePath;

            public override string AppRelativeCurrentExecutionFilePath
            {
                get { return AppRelativePath; }
            }

            public override string PathInfo
            {
                // An empty PathInfo means route matching sees only AppRelativePath.
                get { return ""; }
            }
        }

        private class FakeContext : HttpContextBase
        {
            public FakeRequest Fake;

            public override HttpRequestBase Request
            {
                get { return Fake; }
            }
        }

        private static RouteData Route(string path)
        {
            // A fresh collection per call keeps each lookup apart from the global RouteTable.
            RouteCollection routes = new RouteCollection();
            MvcApplication.RegisterRoutes(routes);
            // GetRouteData gives null when no route matches, so an unmatched path fails the test
            // with a null reference.
            return routes.GetRouteData(new FakeContext { Fake = new FakeRequest { AppRelativePath = path } });
        }

        [Fact]
        public void RoutesHomeAndDrivePageAndLeavesAxdToItsHandler()
        {
            RouteData home = Route("~/");
            Assert.Equal("Home", home.Values["controller"]);
            Assert.Equal("Index", home.Values["action"]);

            RouteData drive = Route("~/Home/GetCloudDriveData");
            Assert.Equal("GetCloudDriveData", drive.Values["action"]);
            Assert.Equal(UrlParameter.Optional, drive.Values["id"]);

            // An ignored path still yields route data, and its handler tells MVC to stop routing.
            Assert.IsType<StopRoutingHandler>(Route("~/WebResource.axd").RouteHandler);
        }
    }
}
