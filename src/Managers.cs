namespace GameDefine
{
    // 서버 통신
    public class Server
    {
        public static Server Instance { get; } = new Server();
        public string _baseUrl;     // 요청을 보낼 주소

        public void SetBaseUrl(string url)
        {
            _baseUrl = url;
        }
    }

    // 화면 페이드 - 페이드 중에는 Fading이 true
    public class AutoFade
    {
        public static bool Fading;
    }

    // 배경음, 효과음 On Off
    public class AudioManager
    {
        public static AudioManager Instance { get; } = new AudioManager();
        public bool _isBGAOn = true;
        public bool _isEffectOn = true;

        public void BGAOnOff(bool isOn)
        {
            _isBGAOn = isOn;
        }

        public void EffectOnOff(bool isOn)
        {
            _isEffectOn = isOn;
        }
    }
}
