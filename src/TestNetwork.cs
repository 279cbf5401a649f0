using System;
using System.Net;
using System.Net.Sockets;
using System.IO;


using UnityEngine;
using ClientProvider;

//////////////////////////////////////////////////////////////////////////
// 해당 code 는 network  와 관련된 test code 이다.
//////////////////////////////////////////////////////////////////////////

public class TestNetwork : MonoBehaviour
{
    // tcp 서버의 ip  endposition
    private IPEndPoint myIpEndPoint;

    // tcp 의 central manager
    private TcpClient myTcpClient = new TcpClient();

    // tcp socket 이 통신을 하기 위한 interface  class
    private NetworkStream myNetworkStream;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Connect and GetStream failures are logged, not thrown, so the handler goes on to the next
    /// step after a failed connect.
    /// </summary>
    public void ClickConnectServer()
    {
        // ip 와 port 를 bind 한다. ip 와 port 는 임의의 ip 와 port 일 것이다. 실제 게임에는 다르게 설정한다.
        GetIPEndPoint("192.168.0.98", 9100, out myIpEndPoint);

        try
        {
            // 서버에 타자. 입장. tcp 서버의 메인스레드로 join 한다.
            myTcpClient.Connect(myIpEndPoint);

            Debug.Log("hello");
        }
        catch (Exception _e)
        {
            Debug.Log(_e.Message);
        }

        // tcp 의 central manager 로 부터 stream object 를 받아온다. 
        try
        {
            // Also reached when Connect failed; GetStream then throws because the client is not
            // connected, and myNetworkStream keeps its previous value.
            myNetworkStream = myTcpClient.GetStream();
        }
        catch (Exception _e)
        {
            Debug.Log(_e.Message);
        }
    }

    // tcp 서버에 전달할 endposition
    private void GetIPEndPoint(string _ip, int _port ,out IPEndPoint _endPoint)
    {
        IPAddress[] ipAddress = Dns.GetHostAddresses(_ip);

        if (ipAddress != null)
        {
            // When given a literal IP string, the lookup returns that address, so index 0 is it.
            _endPoint = new IPEndPoint(ipAddress[0], _port);
        }
        else
        {
            _endPoint = null;
        }
    }



    // tcp 서버에게 3개의 byte 에 담은 message 를 밀어준다.
    public void ClickSendMessage()
    {
        try
        {
            // 비어있는 3개의 byte
            byte[] byteBuffer = {0,0,0};
            // Exactly three bytes, all zero. Only IOException is caught; any other exception
            // reaches the caller.
            myNetworkStream.Write(byteBuffer, 0, 3);
            Debug.Log("send!");
        }
        catch (IOException _e)
        {
            Debug.Log(_e.Message);
        }
    }

}
