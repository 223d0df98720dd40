using Xunit;

namespace PelsaTo.Tests
{
    public class StartTests
    {
        [Fact]
        public void The_app_starts_on_its_first_page()
        {
            using var app = new AppSession("http://127.0.0.1:9/");
            var screen = app.Send("screen");
            Assert.StartsWith("== ", screen);
            Assert.DoesNotContain("(no page)", screen);
            Assert.DoesNotContain("[error]", screen);
        }
    }
}
