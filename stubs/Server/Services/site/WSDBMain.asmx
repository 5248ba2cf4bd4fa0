<%-- Stand-in for the remote server: the DBMain service (stubs/Server/Services/WSDBMain.cs). --%>
<%@ WebService Class="STGServer.Services.WSDBMain, STGServer.Services" %>
