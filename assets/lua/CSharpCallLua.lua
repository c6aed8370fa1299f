-- The functions STCSharpCallLua.ReloadLua binds, in their plainest working form.
CSharpCallLua = {}
local M = CSharpCallLua
local listeners = {}

M.netWaits = {}

function M.AddListener(id, fn)
  listeners[id] = listeners[id] or {}
  table.insert(listeners[id], fn)
end

function M.RemoveListener(id, fn)
  for i, f in ipairs(listeners[id] or {}) do
    if f == fn then table.remove(listeners[id], i) return end
  end
end

local function dispatch(id, ...)
  for _, fn in ipairs({ table.unpack(listeners[id] or {}) }) do fn(...) end
end

function M.PostEvent(strMsgId, strValue) dispatch(strMsgId, strValue) end
function M.Toast(strMsg) print('[Toast] ' .. tostring(strMsg)) end
function M.ToastError(strMsg) print('[ToastError] ' .. tostring(strMsg)) end
function M.Log(strMsg) print('[Log] ' .. tostring(strMsg)) end

function M.ShowUI(strUIName, ...)
  print('[ShowUI] ' .. tostring(strUIName))
  dispatch('ShowUI', strUIName, ...)
end

function M.NetDisconnect(isReConnect) dispatch('NetDisconnect', isReConnect) end
function M.RemoveNetWait(strMsgID) M.netWaits[strMsgID] = nil end
function M.RemoveAllNetWait() M.netWaits = {} end

local PlayerPrefs = CS.UnityEngine.PlayerPrefs
function M.ResolutionLV() return PlayerPrefs.GetInt('ResolutionLV', 1) end
function M.GameFps() return PlayerPrefs.GetInt('GameFps', 60) end
function M.IsEnglish()
  local lang = PlayerPrefs.GetString('LANGUAGE_SELECT', '0')
  if lang == '0' then lang = CS.UnityEngine.Application.systemLanguage:ToString() end
  return lang == 'English'
end

function M.DictionaryToTable(dic)
  local t = {}
  for k, v in pairs(dic) do t[k] = v end
  M.table = t
  return t
end

function M.SendIAPVerify(strData) dispatch('SendIAPVerify', strData) end

function M.OnApplicationFocus(focusState) dispatch('OnApplicationFocus', focusState) end
function M.OnApplicationPause(pauseState) dispatch('OnApplicationPause', pauseState) end
function M.OnApplicationQuit() dispatch('OnApplicationQuit') end

function M.LuaWillRestart()
  dispatch('LuaWillRestart')
  listeners = {}
end

-- The fight: Lua builds the logic (GameManager), the view (GameViewManager, CameraManager) and the
-- inputs, wires the logic's view events once and ticks them every frame from a LuaUpdater.
local G = CS.Game
local Fps, GameObject, GAMEING = G.Fps, CS.UnityEngine.GameObject, G.GameResultState.GAMEING
local StringList = CS['System.Collections.Generic.List`1[System.String]']

-- Scene values of the fight stage: the visible width in game units and the camera's height.
M.stage = { cameraWidth = 120000, cameraHeigh = 1.5 }
-- Single mode: the player's hero (red, keyboard) against the AI's (blue).
M.single = { red = '1001', blue = '1002', ai = 'normal', hp = 1000 }

local function scene()
  if GameObject.Find('AR') == nil then GameObject('AR') end
  for _, name in ipairs({ 'Main Camera', 'UpCamera' }) do
    if GameObject.Find(name) == nil then
      GameObject(name):AddComponent(typeof(CS.UnityEngine.Camera)).transform.position = CS.UnityEngine.Vector3(0, 0, -10)
    end
  end
  local prop = CS.CameraPropery.Instance
  if prop.cameraWidth == 0 then
    prop.cameraWidth, prop.cameraHeigh = M.stage.cameraWidth, M.stage.cameraHeigh
  end
  return CS.AudioController.Instance
end

-- The assets of a fight, as SceneManager lists them, loaded before it starts.
local function preload(heroIds)
  local scene = G.SceneManager.instance
  local ids = StringList()
  for _, id in ipairs(heroIds) do ids:Add(id) end
  scene:cacheAsset(scene:LoadRes(ids))
end

local function player(u)
  local p = G.PlayerInfo()
  p.playerID, p.playerRoleID, p.hp, p.power, p.energy = u.userId, tostring(u.heroId), u.hp, u.power, u.energy
  return p
end

-- Objects the logic created since the last frame (the fighters, then throws) join the view.
local function logicFrame(f)
  for _, obj in pairs(f.gd.lsGameObj) do
    local uid = obj.gameObjPropery.uniqueID
    if not f.seen[uid] then
      f.seen[uid] = true
      f.vm:onAddGameRole(obj)
    end
  end
  f.vm:RecordRoleView(f.gd.lsGameObj, f.vm.lsRealRoleViewPro, true, f.gm.curFrameCount)
end

local function recordJson(f)
  local function user(u)
    return string.format('{"userInfo":{"userId":%d},"heroId":%s,"power":%d,"hp":%d,"energy":%d}', u.userId, u.heroId, u.power, u.hp, u.energy)
  end
  local frames = {}
  for _, fr in ipairs(f.frames) do
    table.insert(frames, string.format('{"i":%d,"k":[{"f":[%s]}]}', fr.i, table.concat(fr.f, ',')))
  end
  return '{"battleRounds":[{"users":{"red":' .. user(f.users.red) .. ',"blue":' .. user(f.users.blue) .. '},"frames":[' .. table.concat(frames, ',') .. ']}]}'
end

local function stop(f)
  f.vm:CleanCache()
  f.cm:CleanCache()
  f.vm:Release()
  GameObject.Destroy(f.go)
  f.done = true
  print(string.format('[Fight] end: result %d after %d frames', f.gd.resultState, f.gm.curFrameCount))
  dispatch('FightEnd', f.gd.resultState)
end

-- One frame: the inputs, every NETDIS frames a key frame into GameManager (which runs the logic
-- up to it), then the view and the camera. After the result the fighters settle into their end
-- poses for two seconds.
local function tick(f)
  local gd, gm = f.gd, f.gm
  if gd.resultState == GAMEING then
    f.frame = f.frame + 1
    for _, input in ipairs(f.inputs) do
      if input.type == 0 then input:InputFixUpdate(gd, f.frame) else input:InputUpdate(gd, f.frame) end
    end
    if f.frame % Fps.NETDIS == 0 then
      local keys = G.FrameRolesKeyData()
      keys.frameIndex = f.frame // Fps.NETDIS
      local triples = f.replay and f.replay[keys.frameIndex] or {}
      for _, input in ipairs(f.inputs) do
        for _, v in pairs(input:getNetData()) do table.insert(triples, v) end
        input:ClearInput()
      end
      for _, v in ipairs(triples) do keys.ls:Add(v) end
      if #triples > 0 then table.insert(f.frames, { i = keys.frameIndex, f = triples }) end
      gm:GameKeyFrameData(keys)
      if gd.resultState ~= GAMEING and not f.replay then M.json = recordJson(f) end
    end
  elseif f.settle > 0 then
    f.settle = f.settle - 1
    gm:FrameLogicUpdate()
    logicFrame(f)
  elseif not f.done then
    stop(f)
    return
  end
  f.vm:Update(gd, gm.curFrameCount)
  f.cm:Update(f.vm, gd, gm.curFrameCount)
end

-- users: red and blue {userId, heroId, hp, power, energy}; inputs: GameInput per fighter, made
-- once the fighters exist; replay: recorded key triples by key frame.
local function startFight(users, makeInputs, replay)
  if M.fight and not M.fight.done then stop(M.fight) end
  scene()
  preload({ tostring(users.red.heroId), tostring(users.blue.heroId) })
  local f = { users = users, replay = replay, frames = {}, seen = {}, frame = 0, settle = Fps.LOGIC * 2 }
  f.vm = CS.GameView.GameViewManager()
  f.vm:Init()
  f.cm = G.CameraManager()
  f.cm:Init()
  f.gm = G.GameManager()
  f.gm:Init()
  f.gd = f.gm.GameData
  local logic = f.gm.LogicManager
  logic:onAddGameViewEffect('+', function(...) f.vm:OnAddGameEffect(...) end)
  logic:onAddGameViewRoleEffect('+', function(...) f.vm:OnAddRoleEffect(...) end)
  logic:onAddGameViewSound('+', function(...) f.vm:onAddGameSoundEffect(...) end)
  logic:onStopVoice('+', function(uid) f.vm:onStopVoice(uid) end)
  logic:onRemoveGameRole('+', function(uid) f.vm:onRemoveGameRole(uid) end)
  logic:onUpdateShake('+', function() f.cm:onUpdateShake() end)
  logic:onAddShake('+', function(name) f.cm:onAddShake(name) end)
  f.gm:add_framelogicEx(function() logicFrame(f) end)
  f.gm:Gamestart({ player(users.red), player(users.blue) })
  logicFrame(f)
  f.inputs = makeInputs(f.gd.lsGameObj[0].gameObjPropery.uniqueID, f.gd.lsGameObj[1].gameObjPropery.uniqueID)
  M.fight, M.gameData, M.inputControllers, M.json = f, f.gd, f.inputs, nil
  M.AddListener('LuaWillRestart', function() if not f.done then stop(f) end end)
  f.go = GameObject('Fight')
  f.go:AddComponent(typeof(CS.LuaUpdater)).luaUpdate = function() tick(f) end
  return f
end

function M.EnterSingleMode()
  M.singleMode = true
  dispatch('EnterSingleMode')
  local s = M.single
  local function user(id, hero) return { userId = id, heroId = hero, hp = s.hp, power = 0, energy = 0 } end
  startFight({ red = user(1, s.red), blue = user(2, s.blue) }, function(red, blue)
    local keyboard = G.KeyBoardInput.P1Input()
    keyboard.uniqueID = red
    return { keyboard, G.RoleAI(blue, s.ai) }
  end)
end

-- Plays the last round of a record with the view.
function M.PlayReplay(strJson)
  local rounds = CS.MiniJSONXLua.Json.Deserialize(strJson).battleRounds
  local round = rounds[rounds.Count - 1]
  local users = {}
  for _, side in ipairs({ 'red', 'blue' }) do
    local u = round.users[side]
    users[side] = { userId = u.userInfo.userId, heroId = u.heroId, hp = u.hp, power = u.power, energy = u.energy }
  end
  local replay = {}
  for _, fr in pairs(round.frames) do
    local triples = {}
    for _, k in pairs(fr.k or {}) do
      for _, v in pairs(k.f) do table.insert(triples, v) end
    end
    replay[fr.i] = triples
  end
  startFight(users, function() return {} end, replay)
  M.json = strJson
end

function M.ReplayJson() return M.json end

function M.WriteJson(strPath)
  local f = assert(io.open(strPath, 'w'))
  f:write(M.json or '')
  f:close()
end

function M.GetGameData() return M.gameData end
function M.GetInputController() return M.inputControllers end

-- The passport server's region list: a button per region on the launch layer. The choice is kept for the
-- next launch and ends the launch's wait for a server platform.
function M.ShowHallList(strData)
  local GameObject = CS.UnityEngine.GameObject
  local hall = GameObject('HallList')
  hall.transform:SetParent(GameObject.Find('UIRoot/LuanchLayer').transform, false)
  print('[ShowHallList] choose a region:')
  for _, region in pairs(CS.MiniJSONXLua.Json.Deserialize(strData)) do
    local plat = region.plat
    local button = GameObject(region.name)
    button.transform:SetParent(hall.transform, false)
    button:AddComponent(typeof(CS.UnityEngine.UI.Button)).onClick:AddListener(function()
      CS.UnityEngine.PlayerPrefs.SetInt('Setting.DEFAULT_SERVER_PLAT_TYPE', plat)
      CS.Setting.SERVER_PLAT_TYPE = plat
      GameObject.Destroy(hall)
    end)
    print('  ' .. region.name)
  end
end

return M
