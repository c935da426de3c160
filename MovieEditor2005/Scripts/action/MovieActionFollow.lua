-- 跟随：被跟随的物件（元素ID，编辑器按跟随对话框设置）和保持的距离
function GetParamTable()
	return { nFollowObj = 4294967295, nKeepDis = 100 }
end
