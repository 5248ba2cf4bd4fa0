<%-- Stand-in for the remote server: the ActiveMng service (stubs/Server/Services/WSActiveMng.cs). --%>
<%@ WebService Class="STGServer.Services.WSActiveMng, STGServer.Services" %>
