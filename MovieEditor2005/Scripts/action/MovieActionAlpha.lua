-- 透明渐变：动作开始和结束时的透明度（1不透明，0全透明）
function GetParamTable()
	return { nStartAlpha = 1, nEndAlpha = 0 }
end
