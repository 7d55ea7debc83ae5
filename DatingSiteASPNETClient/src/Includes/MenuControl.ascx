<%@ Control Language="C#" %>
<%-- The site's menu: what a visitor, a member and an admin can open. --%>
<div class="menu">
	<a href="<%= ResolveUrl("~/Default.aspx") %>">Начало</a>
	<% if (!Page.User.Identity.IsAuthenticated) { %>
	<a href="<%= ResolveUrl("~/LoginPage.aspx") %>">Вход</a>
	<a href="<%= ResolveUrl("~/UserRegistrationPage.aspx") %>">Регистрация</a>
	<% } else if (Page.User.IsInRole("admin")) { %>
	<a href="<%= ResolveUrl("~/Admin/AdminDefaultPage.aspx") %>">Потребители</a>
	<a href="#" onclick="return openPopup('<%= ResolveUrl("~/Profile/ChangePasswordPage.aspx") %>', 'ChangePassword');">Смяна на парола</a>
	<a href="<%= ResolveUrl("~/LogoutPage.aspx") %>">Изход</a>
	<% } else { %>
	<a href="<%= ResolveUrl("~/FriendsList/FriendsListPage.aspx") %>">Приятели</a>
	<a href="<%= ResolveUrl("~/FriendsList/EditFriendsListPage.aspx") %>">Редакция на приятелите</a>
	<a href="<%= ResolveUrl("~/Search/UsersSearchPage.aspx") %>">Търсене</a>
	<a href="<%= ResolveUrl("~/Profile/EditProfilePage.aspx") %>">Моят профил</a>
	<a href="<%= ResolveUrl("~/LogoutPage.aspx") %>">Изход</a>
	<% } %>
</div>
