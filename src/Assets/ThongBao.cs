using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Class có chứa các hàm liên quan đến hiển thị thông báo ra màn hình game
/// </summary>

public class ThongBao : MonoBehaviour {
	/// <summary>
	/// Khởi tạo biến instance của class ThongBao để đảm bảo class chỉ được khởi tạo 1 lần
	/// </summary>
    static ThongBao instance;
	/// <summary>
	/// biến tk2dTextMesh label trỏ đến font hiển thị lên màn hình
	/// </summary>
    public tk2dTextMesh label;
    /// <summary>
	/// biến tk2dTextMesh label trỏ đến font hiển thị lên tên button 1
	/// </summary>
    public tk2dTextMesh labelButton1;
    /// <summary>
	/// biến tk2dTextMesh label trỏ đến font hiển thị lên tên button 2
	/// </summary>
    public tk2dTextMesh labelButton2;
    /// <summary>
	/// biến tk2dUIItem là button click 1
	/// </summary>
    public tk2dUIItem button1;
    /// <summary>
	/// biến tk2dUIItem là button click 2
	/// </summary>
    public tk2dUIItem button2;
    /// <summary>
	/// biến tk2dUIItem là button click close
	/// </summary>
    public tk2dUIItem close;

    
    /// <summary>
	/// hàm khởi tạo giá trị khi load tài nguyên 
	/// </summary>
    void Awake()
    {
        
        // A newer copy destroys the older one's GameObject, so one dialog object remains. It
        // survives scene loads.
        if (instance != null)
        {
            
            Destroy(instance.gameObject);

        }
        instance = this;

       
        DontDestroyOnLoad(gameObject);


        // Starts hidden until a Show method turns it on. close stays disabled unless a dialog
        // enables it.
        gameObject.SetActive(false);
        if (close != null)
        {
            close.enabled = false;

        }
    }
    /// <summary>
	/// Đây là 1 property / làm nhiệm vụ trả về giá trị cho object khi được gọi
	/// </summary>
    public static ThongBao Instance
    {
        get { return instance; }
    }
    /// <summary>
    /// Hàm có nhiện vụ hiện phần thông báo lên màn hình
    /// </summary>
    /// <param name="text">Câu thông báo hiển thị lên màn hình</param>
    public void ShowInfo(string text)
    {

        // Queued so the Unity objects are touched on the main thread even when this method is
        // called from another thread. The dialog therefore changes on a later frame, not when this
        // call returns.
        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;
            labelButton1.text = LanguageManager.GetText("accept");


            // A click sends the method named below to the target by SendMessage. Renaming Ok,
            // Exit, GoToDownload, Quit, GoToLogin, GoToNapTien or GoToEnergy breaks the button
            // without any compile error. Those private methods are reached this way.
            button1.sendMessageTarget = this.gameObject;
            button1.SendMessageOnClickMethodName = "Ok";
            // One-button dialogs put button1 at x 301. Two-button dialogs use 195, or -305 for the
            // VIP one. button2 is never moved here.
            button1.transform.localPosition = new Vector3(301, -305, -1);
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(false);
            gameObject.SetActive(true);
            // Hides the scene lock while the dialog is shown. Not every Show method does this.
            LockScene.Instance.gameObject.SetActive(false);
        });
	}
	/// <summary>
	/// Hàm có nhiện vụ hiện phần thông báo lên màn hình ,khi bấm vào nút download thông báo sẻ chuyển hướng qua Link Download
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
    public void ShowInfoGoToDownload(string text)
    {

        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;
            labelButton1.text = LanguageManager.GetText("accept");


            button1.sendMessageTarget = this.gameObject;
            button1.SendMessageOnClickMethodName = "GoToDownload";
            button1.transform.localPosition = new Vector3(301, -305, -1);
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(false);
            gameObject.SetActive(true);
            LockScene.Instance.gameObject.SetActive(false);
        });
    }
    /// <summary>
	/// Hàm có nhiện vụ chuyển hướng qua trang tải về
	/// </summary>
    void GoToDownload() {

        Application.OpenURL("http://game.example/download");
    }
	/// <summary>
	/// Hàm có nhiện vụ hiển thị thông báo, khi bấm nút sẽ thoát ứng dụng
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
    public void ShowExit(string text)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;
            labelButton1.text = LanguageManager.GetText("accept");
            button1.sendMessageTarget = this.gameObject;
            button1.SendMessageOnClickMethodName = "Exit";
            button1.transform.localPosition = new Vector3(301, -305, -1);
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(false);
            gameObject.SetActive(true);
            LockScene.Instance.gameObject.SetActive(false);

        });
	}
    /// <summary>
	/// Hàm có nhiện vụ hiển thị thông báo kèm nút thử lại
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
    public void ShowRetry(string text)
    {
        


        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;
            labelButton1.text = LanguageManager.GetText("tryAgain");
            button1.SendMessageOnClickMethodName = "retry";
            button1.transform.localPosition = new Vector3(301, -305, -1);
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(false);
            gameObject.SetActive(true);
            LockScene.Instance.gameObject.SetActive(false);
        });
	}
	/// <summary>
	/// Hàm có nhiện vụ tạo show thông báo theo thông tin button1
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	/// <param name="target">Gameobject chứa hàm xử lý khi bấm button1</param>
	/// <param name="action">hàm xử lý khi bấm button1</param>
	public void ShowInfo(string text, GameObject target, string action)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;
            labelButton1.text = LanguageManager.GetText("accept");
            // The caller's target receives the click. This overload leaves LockScene as it is.
            button1.sendMessageTarget = target;
            button1.SendMessageOnClickMethodName = action;
            button1.transform.localPosition = new Vector3(301, -305, -1);
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(false);
            gameObject.SetActive(true);
        });
	}
	/// <summary>
	/// Hàm hiển thị pop-up xác nhận (chưa có xử lý)
	/// </summary>
    public void ShowPopupComfirm()
    {

	}
	/// <summary>
	/// Hàm không chạy
	/// </summary>
    void Start () {
    }

	/// <summary>
	/// Hàm không chạy
	/// </summary>
    void Update () {
	}
	/// <summary>
	/// Hàm tắt đối tượng
	/// </summary>
	public void Ok()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
	/// Hàm thoát ứng dụng
	/// </summary>
	public void Exit()
    {
        // Application.Quit has no effect in the Editor.
        Application.Quit();
    }
	/// <summary>
	/// Hàm tắt đối tượng và dừng hàm coroutine
	/// </summary>
    public void Close()
    {
        // Hides the current singleton's object through Instance.
        Instance.gameObject.SetActive(false);
        if (close != null)
        {
            close.enabled = false;

        }
        // Stopping by name only affects coroutines started by name, as ShowInfoAutoClose does.
        StopCoroutine("autoHide");
    }
    /// <summary>
	/// Hàm hiển thị thông tin Mua vip
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	public void ShowInfoBuyVip(string text)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;
            labelButton1.text = LanguageManager.GetText("addCoin");
            labelButton2.text = LanguageManager.GetText("textCancle");
            // Both buttons end up only hiding the dialog, since GoToNapTien does nothing more.
            button1.sendMessageTarget = Instance.gameObject;
            button1.SendMessageOnClickMethodName = "GoToNapTien";

            button2.sendMessageTarget = Instance.gameObject;
            button2.SendMessageOnClickMethodName = "Ok";


            button1.transform.localPosition = new Vector3(-305, -305, -1);
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(true);
            gameObject.SetActive(true);
        });
    }
    /// <summary>
	/// Hàm hiển thị thông tin Mua năng lượng
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	/// <param name="textButton1">Chữ hiển thị lên nút button1</param>
	/// <param name="textButton2">Chữ hiển thị lên nút button2</param>
	public void ShowInfoBuyEnergy(string text, string textButton1, string textButton2)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;
            labelButton1.text = textButton1;
            labelButton2.text = textButton2;
            // Same as the VIP dialog: GoToEnergy only hides the dialog.
            button1.sendMessageTarget = Instance.gameObject;
            button1.SendMessageOnClickMethodName = "GoToEnergy";

            button2.sendMessageTarget = Instance.gameObject;
            button2.SendMessageOnClickMethodName = "Ok";


            button1.transform.localPosition = new Vector3(195, -305, -1);
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(true);
            gameObject.SetActive(true);
        });
    }

    /// <summary>
	/// Hàm bổ sung Giao dịch Nap tien
	/// </summary>
	void GoToNapTien()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
	/// Hàm bổ sung Giao dịch Nap năng lượng
	/// </summary>
	void GoToEnergy()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
	/// Setup hàm GOToLogin 
	/// </summary>
    void GoToLogin()
    {

    }
    /// <summary>
	/// Hàm thoát ứng dụng
	/// </summary>
    void Quit()
    {
        Application.Quit();
    }
    /// <summary>
	/// Hàm hiển thông tin reconnect tutorial
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	/// <param name="textButton1">Chữ hiển thị lên nút button1</param>
	/// <param name="textButton2">Chữ hiển thị lên nút button2</param>
	public void ShowInfoReconnectTutorial(string text, string textButton1, string textButton2)
    {
        // Runs immediately, unlike the queued methods, so the caller must be on the main thread.
        // The same holds for the other unqueued Show methods below.
        label.text = text;
        labelButton1.text = textButton1;
        labelButton2.text = textButton2;
        button1.sendMessageTarget = gameObject;
        button1.SendMessageOnClickMethodName = "GoToLogin";

        button2.sendMessageTarget = Instance.gameObject;
        button2.SendMessageOnClickMethodName = "Quit";


        button1.transform.localPosition = new Vector3(195, -305, -1);
        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }
    /// <summary>
	/// Hàm hiển thị thông tin tùy chỉnh 
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	/// <param name="textButton1">Chữ hiển thị lên nút button1</param>
	/// <param name="textButton2">Chữ hiển thị lên nút button2</param>
	/// <param name="target">Đối tượng Game Object</param>
	/// <param name="action">Action từ phía Button1</param>
	public void ShowInfo(string text, string textButton1, string textButton2, GameObject target, string action)
    {
        label.text = text;
        labelButton1.text = textButton1;
        labelButton2.text = textButton2;
        button1.sendMessageTarget = target;
        button1.SendMessageOnClickMethodName = action;

        // On this dialog, button2 always closes it through Ok.
        button2.sendMessageTarget = gameObject;
        button2.SendMessageOnClickMethodName = "Ok";


        button1.transform.localPosition = new Vector3(195, -305, -1);
        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        gameObject.SetActive(true);

        LockScene.Instance.gameObject.SetActive(false);
    }
    /// <summary>
	/// Hàm hiển thông tin thong bao đăng nhập Facebook hoặc Google
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	/// <param name="textButton1">Chữ hiển thị lên nút button1</param>
	/// <param name="textButton2">Chữ hiển thị lên nút button2</param>
	/// <param name="target">Đối tượng Game Object</param>
	/// <param name="actionButton1">Action từ phía Button1</param>
	/// <param name="acctionButton2">Action từ phía Button2</param>
	public void ShowInfo(string text, string textButton1, string textButton2, GameObject target, string actionButton1, string acctionButton2)
    {
        label.text = text;
        labelButton1.text = textButton1;
        labelButton2.text = textButton2;
        button1.sendMessageTarget = target;
        button1.SendMessageOnClickMethodName = actionButton1;

        // Both buttons report to the same target.
        button2.sendMessageTarget = target;
        button2.SendMessageOnClickMethodName = acctionButton2;


        button1.transform.localPosition = new Vector3(195, -305, -1);
        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        // Requires close to be assigned.
        close.enabled = true;
        gameObject.SetActive(true);
        LockScene.Instance.gameObject.SetActive(false);
    }
    /// <summary>
	/// Hàm hiển thông tin tùy chỉnh thông tin Facebook hoặc Google hay các nút khác
	/// </summary>
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	/// <param name="textButton1">Chữ hiển thị lên nút button1</param>
	/// <param name="textButton2">Chữ hiển thị lên nút button2</param>
	/// <param name="target1">Đối tượng Game Object 1</param>
	/// <param name="target2">Đối tượng Game Object 2</param>
	/// <param name="actionButton1">Action từ phía Button1</param>
	/// <param name="acctionButton2">Action từ phía Button2</param>
	public void ShowInfo(string text, string textButton1, string textButton2, GameObject target1 ,GameObject target2, string actionButton1, string acctionButton2)
    {
        label.text = text;
        labelButton1.text = textButton1;
        labelButton2.text = textButton2;
        button1.sendMessageTarget = target1;
        button1.SendMessageOnClickMethodName = actionButton1;

        // Each button may report to a different object.
        button2.sendMessageTarget = target2;
        button2.SendMessageOnClickMethodName = acctionButton2;


        button1.transform.localPosition = new Vector3(195, -305, -1);
        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        gameObject.SetActive(true);
        LockScene.Instance.gameObject.SetActive(false);
    }
    /// <summary>
	/// Hàm Pop up trước khi thoát game
	/// </summary>
	public void ShowPopupExit()
    {
     
        // Texts come from LanguageManager keys. button1 quits and button2 only closes.
        label.text = LanguageManager.GetText("textComfirmExit");

        labelButton1.text = LanguageManager.GetText("textOk");
        labelButton2.text = LanguageManager.GetText("textCancle");

        button1.sendMessageTarget = gameObject;
        button1.SendMessageOnClickMethodName = "Quit";

        button2.sendMessageTarget = gameObject;
        button2.SendMessageOnClickMethodName = "Ok";


        button1.transform.localPosition = new Vector3(195, -305, -1);
        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }
    /// <summary>
	/// Hàm Tự động Đóng Pop-up trong thời gian 5s
	/// </summary>
	IEnumerator autoHide()
    {
        // Fixed at 5 seconds. Deactivating the GameObject, for example through Ok, also stops this
        // coroutine.
        yield return new WaitForSeconds(5f);
        Close();
    }
    /// <summary>
	/// Hàm thông báo Tự động Close sau 5s
	/// </summary> 
	/// <param name="text">Câu thông báo hiển thị lên màn hình</param>
	public void ShowInfoAutoClose(string text)
    {

        ThreadControl.QueueOnMainThread(() =>
        {
            label.text = text;

            // Both buttons are hidden, so only the close item or the timer dismisses this dialog.
            button1.gameObject.SetActive(false);
            button2.gameObject.SetActive(false);
            if (close != null)
            {
                close.enabled = true;

            }
            // Must come before StartCoroutine, which cannot start on an inactive object.
            gameObject.SetActive(true);
            // Restarting resets the 5 second count, so a second message gets the full time.
            StopCoroutine("autoHide");
            StartCoroutine("autoHide");
        });
    }

}
