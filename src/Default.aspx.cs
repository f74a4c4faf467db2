/*
 * Lists the cached users in a grid, and on the Add click builds a user from posted form fields,
 * hashing the password with BCrypt, saves it and rebinds the grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebTest
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers must be reattached on every request, because the page object is rebuilt
            // each time and a postback's Click fires only after Page_Load.
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.gvUser.DataSource = WebTest.User.GetAll();
            this.gvUser.DataBind();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            User user = new User
            {
                UserName = Request.Form["UserName"],
                Password = BCrypt.Net.BCrypt.HashPassword(Request.Form["Password"]),
                Question = Request.Form["Question"],
                Answer = Request.Form["Answer"],
                Email = Request.Form["Email"],
            };
            user.Add();

            // Rebinding is needed because Page_Load bound the grid before this user was added.
            this.gvUser.DataSource = WebTest.User.GetAll();
            this.gvUser.DataBind();
        }
    }
}
