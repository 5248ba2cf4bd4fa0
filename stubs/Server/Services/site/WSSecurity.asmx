<%-- Stand-in for the remote server: the Security service (stubs/Server/Services/WSSecurity.cs). --%>
<%@ WebService Class="STGServer.Services.WSSecurity, STGServer.Services" %>
