<%-- Stand-in for the remote server: the TaskMng service (stubs/Server/Services/WSTaskMng.cs). --%>
<%@ WebService Class="STGServer.Services.WSTaskMng, STGServer.Services" %>
