namespace MovieEditor.ResourceExplorer
{
    /// <summary>
    /// Values are cast to int and passed to KGSceneCLR.ExecAction, so changing a number changes
    /// which engine action runs. Numbers jump from 33 to 50 and from 1004 onward.
    /// </summary>
    public enum EXEACTION
    {
        ROTATE_CAMERA = 1, //  相机旋转,
        ZOOM_VIEW = 2, //  缩放视图,
        PAN_VIEW = 3, //  摇移视图,
        ROTATE_VIEW = 4, //  CTRL+A,   旋转视图
        INVERT_ACTION = 5, //  移动物件时, 水平水平移动，反之上下移动,
        GO_FORWARD = 6, //  W,   照相机前进
        GO_BACKWARD = 7, //  S,
        TURN_LEFT = 8, //  A,
        TURN_RIGHT = 9, //  D,
        MOV_LEFT = 10, //  左移,
        MOV_RIGHT = 11, //  右移,
        CAM_CIRCLE = 12, //  绕某点旋转,
        JUMP = 13, //  跳高及跳远实现,

        TURN_LEFT_VIEW_FOLLOWED = 14,
        TURN_RIGHT_VIEW_FOLLOWED = 15,
        PRESURE = 16, //  编辑地形用,
        INNER_CIRCLE = 17, //  编辑地形时的装饰范围轮廓,
        OUTTER_CIRCLE = 18, //  编辑地形时的地形编辑范围轮廓,
        LEFE_KEY_DOWN = 19, //  左键单击,
        SELECTION_ADD = 20, //  选中add模式,
        SELECTION_SUTRACT = 21, //  选中去掉模式,
        SELECTION_NOGROUP = 22, //  选中不加入Group模式,
        POWER = 23, //  编辑地形用,
        SMOOTH_TERRAIN = 24,  //  编辑地形用,
        SPEED_UP = 25,  //  摄像机加速,
        SPEED_DOWN = 26,  //  摄像机减速,
        MOV_UP = 27,  //  摄像机向上,
        MOV_DOWN = 28,  //  摄像机向下,

        SET_EDITSTATE = 29,  //  设置编辑状态（摄像机，选择，编辑... ...）, ,
        MOUSE_MOVE = 30,  //  鼠标移动,
        MOUSE_WHEEL = 31,  //  鼠标滚轮,

        GETHEIGHT_TERRAIN = 32,  //  获取地表高度,
        SETHEIGHT_TERRAIN = 33,  //  设置地表高度,

        HOME = 50,
        PAGEUP = 51,
        PAGEDOWN = 52,
        DELETE = 53,

        ZOOM_TO_OBJECT = 1001, // 放大到物体,
        PLAY_CAM_ANI = 1002, // 播放摄像机动画,
        ZOOM_TO_OBJECT_FROM_SKY = 1003, //  从空中放大到物体,
        LOCATE_TO_OBJECT = 1004, //  直接定位至物体,
        // 2000 ~ 2999 专门用来放对物体的操作,
        DE_MOVE_ANEAR_GROUND = 2004, //  物体移向地面 非选中状态的物体,
        // 2100 ~ 2199 专门用来做编辑器的操作,
        SET_STATE_SELECT = 2100, //  物体选择操作状态,
        SET_STATE_MOVE = 2101, //  物体移动操作状态,
        SET_STATE_ROTATE = 2102, //  物体旋转操作状态,
        SET_STATE_SCALE = 2103, //  物体放大缩小操作状态,
        // 剧情引擎,
        PLAY_PLOT = 3000,
    }

    public enum OUTPUTWND
    {
        SCENE_MAIN = 0,
        OBJECT_PREVEIW = 2,
    }

    /// <summary>
    /// Powers of two so they can be OR-ed: FILE | CONSOLE = 3.
    /// </summary>
    enum KGLOG_OPTIONS
    {
        KGLOG_OPTION_FILE      = 1,
        KGLOG_OPTION_CONSOLE   = 2,
        KGLOG_OPTION_STDERR    = 4,
    }
}
