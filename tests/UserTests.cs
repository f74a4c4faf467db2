/*
 * Adds a user, then checks that it can be read back by ID, partly updated and finally deleted.
 */
using System;
using Xunit;

namespace WebTest.Tests
{
    public class UserTests
    {
        [Fact]
        public void GetUpdateAndDeleteWorkOnTheStoredUser()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", "../../../../src/App_Data/");
            User.GetAll();
            User user = new User { UserName = "carol", Password = "old" };
            user.Add();
            Assert.Equal("old", User.Get(user.ID).Password);

            user.Password = "new";
            user.UserName = "dave";
            user.Update();
            User stored = User.Get(user.ID);
            Assert.Equal("new", stored.Password);
            // The stored name must stay "carol" even though UserName was changed, so the test
            // expects Update to leave the name as it was stored.
            Assert.Equal("carol", stored.UserName);

            user.Delete();
            Assert.Null(User.Get(user.ID));
        }
    }
}
