<%-- Stand-in for the remote server: the STGUsersStore service (stubs/Server/Services/WSSTGUsersStore.cs). --%>
<%@ WebService Class="STGServer.Services.WSSTGUsersStore, STGServer.Services" %>
