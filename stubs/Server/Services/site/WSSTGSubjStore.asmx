<%-- Stand-in for the remote server: the STGSubjStore service (stubs/Server/Services/WSSTGSubjStore.cs). --%>
<%@ WebService Class="STGServer.Services.WSSTGSubjStore, STGServer.Services" %>
