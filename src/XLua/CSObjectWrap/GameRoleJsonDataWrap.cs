/*
 * Exposes Game.RoleJsonData to Lua through xLua, so Lua scripts can construct it, call its
 * instance and static methods, and read or write its ten fields. __Register builds the instance
 * tables (methods, getters, setters) and then the class table (constructor plus static functions),
 * and each other method is a callback that Lua's native side invokes. Every callback reads its
 * arguments from fixed Lua stack slots, calls into the C# object or type, pushes any result, and
 * returns how many values it pushed. Each callback except __Register wraps its work in try/catch
 * and turns a C# exception into a Lua error, so a failing call never lets a managed exception
 * cross into native Lua code.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no fields; each callback looks up the ObjectTranslator for its Lua state L on every
    /// call, so the only state shared between calls lives in that pool and in the Lua state itself.
    /// </summary>
    public class GameRoleJsonDataWrap
    {
        /// <summary>
        /// Must run before Lua touches Game.RoleJsonData; it fills the tables that instance lookups
        /// and class calls are resolved against.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Game.RoleJsonData);
			// The counts 0, 3, 10 and 10 match the metamethod, method, getter and setter
			// registrations that follow, so keep them in step when adding or removing a member.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 10, 10, -1);
			
			// The IDX constants select which table opened by BeginObjectRegister receives the
			// function, so these calls must sit between Begin and EndObjectRegister; the string is
			// the exact name Lua code uses, as in role:Decode(dic, ls).
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Decode", _m_Decode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AniFrameCount", _m_AniFrameCount);
			
			
			// Getter and setter names are looked up when Lua reads or assigns a field, for example
			// role.gravity or role.gravity = 3.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "dicAtkActs", _g_get_dicAtkActs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dicAllActs", _g_get_dicAllActs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dicHitBackActs", _g_get_dicHitBackActs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dicEnergyActs", _g_get_dicEnergyActs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dicAni", _g_get_dicAni);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsMechine", _g_get_lsMechine);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dicMechine", _g_get_dicMechine);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "szBody", _g_get_szBody);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "gravity", _g_get_gravity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "strResName", _g_get_strResName);
            
			// Every field that has a getter above also has a setter here, so all ten fields are
			// writable from Lua.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "dicAtkActs", _s_set_dicAtkActs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dicAllActs", _s_set_dicAllActs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dicHitBackActs", _s_set_dicHitBackActs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dicEnergyActs", _s_set_dicEnergyActs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dicAni", _s_set_dicAni);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsMechine", _s_set_lsMechine);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dicMechine", _s_set_dicMechine);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "szBody", _s_set_szBody);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "gravity", _s_set_gravity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "strResName", _s_set_strResName);
            
			// Closes the instance-side registration; the three method, ten getter and ten setter
			// entries become visible to Lua only after this call.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The class table is opened with __CreateInstance as its constructor; the 4 is one
		    // more than the three static functions registered below.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 4, 0, 0);
			// Static functions go to CLS_IDX and are called on the class, as
			// Game.RoleJsonData.getJsonPath(s), with no object in slot 1.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "getJsonPath", _m_getJsonPath_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FirstFrameInit", _m_FirstFrameInit_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "DecodeMeChine", _m_DecodeMeChine_xlua_st_);
            
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
        /// <summary>
        /// The attribute marks the static method as a native-callable Lua function, which
        /// ahead-of-time builds need in order to hand it to the Lua runtime.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A constructor call arrives with the class table itself in slot 1, so a top of 1
                // means no arguments were passed: Game.RoleJsonData() gives a top of 1 and
                // succeeds, while Game.RoleJsonData(5) gives 2 and falls through to the error
                // below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
					Game.RoleJsonData gen_ret = new Game.RoleJsonData();
					// The new object goes back to Lua through the translator, and returning 1
					// tells Lua one value was left on the stack.
					translator.Push(L, gen_ret);
                    
					return 1;
                }
                
            }
            catch(Exception gen_e) {
                // Any exception thrown by the constructor or the push becomes a Lua error whose
                // message starts with "c# exception:" followed by the exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match the single parameterless
            // constructor.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.RoleJsonData constructor!");
            
        }
        
		
        
		
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_getJsonPath_xlua_st_(RealStatePtr L)
        {
            try {
            
                {
                    
                        // Slot 1 is read with lua_tostring and no type check; the returned C#
                        // string is pushed back as a Lua string.
                        var gen_ret = Game.RoleJsonData.getJsonPath( LuaAPI.lua_tostring(L, 1) );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    // One result: the path string just pushed.
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FirstFrameInit_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    // The argument is fetched as Game.GameObjFrameData; if the translator hands
                    // back an object of another type, the cast throws and the catch below turns it
                    // into a Lua error.
                    Game.GameObjFrameData _gameObjData = (Game.GameObjFrameData)translator.GetObject(L, 1, typeof(Game.GameObjFrameData));
                    
                    Game.RoleJsonData.FirstFrameInit( _gameObjData );
                    
                    
                    
                    // The static method returns nothing, so no values are pushed and Lua receives
                    // zero results.
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Decode(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // Instance methods are called with colon syntax, so slot 1 holds the RoleJsonData
                // itself and the real arguments start at slot 2.
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
            
            
            
                {
                    // Slots 2 and 3 map to the dictionary and list parameters in that order;
                    // swapping them in the Lua call makes a cast fail and raises a Lua error.
                    System.Collections.Generic.Dictionary<string, string> _dic = (System.Collections.Generic.Dictionary<string, string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, string>));
                    System.Collections.Generic.List<string> _lsData = (System.Collections.Generic.List<string>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<string>));
                    
                    // Decode mutates the object in place and returns nothing, hence the return of
                    // 0.
                    gen_to_be_invoked.Decode( _dic, _lsData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DecodeMeChine_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    // Being static, DecodeMeChine takes its three arguments from slots 1 to 3: the
                    // JsonData, the list of MeChineStateItem, then the dictionary keyed by int.
                    LitJson.JsonData _jsd = (LitJson.JsonData)translator.GetObject(L, 1, typeof(LitJson.JsonData));
                    System.Collections.Generic.List<Game.MeChineStateItem> _lsold = (System.Collections.Generic.List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.MeChineStateItem>));
                    System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Game.MeChineStateItem>> _dic = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Game.MeChineStateItem>>)translator.GetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Game.MeChineStateItem>>));
                    
                    // Whatever DecodeMeChine does with the list and dictionary, the wrapper pushes
                    // nothing back, so Lua sees any effect only through those same objects.
                    Game.RoleJsonData.DecodeMeChine( _jsd, _lsold, _dic );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // Init is an instance call, so four stack slots are used in total: self, then
                // string, dictionary and list.
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
            
            
            
                {
                    // The config string in slot 2 is read with lua_tostring, without checking that
                    // the Lua value is a string.
                    string _strCfg = LuaAPI.lua_tostring(L, 2);
                    System.Collections.Generic.Dictionary<string, string> _dic = (System.Collections.Generic.Dictionary<string, string>)translator.GetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, string>));
                    System.Collections.Generic.List<string> _lsData = (System.Collections.Generic.List<string>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<string>));
                    
                    // Arguments are passed in stack order, so role:Init(cfg, dic, ls) in Lua
                    // becomes Init(cfg, dic, ls) here.
                    gen_to_be_invoked.Init( _strCfg, _dic, _lsData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AniFrameCount(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
            
            
            
                {
                    // Example: role:AniFrameCount("run") leaves role in slot 1 and "run" in slot
                    // 2, and the second is passed on as the animation name.
                    string _strAni = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.AniFrameCount( _strAni );
                        // The int result is pushed as a Lua integer, and the return of 1 below
                        // makes it the single value the Lua call yields.
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
        
        
        
        
        /// <summary>
        /// Getter callbacks receive the object in slot 1, push the field's current value, and
        /// report one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_dicAtkActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // The translator's general Push is used for the dictionary field, the same route
                // as the other collection getters.
                translator.Push(L, gen_to_be_invoked.dicAtkActs);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return sits after the try block, so it runs only when no exception was caught.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_dicAllActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.dicAllActs);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_dicHitBackActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.dicHitBackActs);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_dicEnergyActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.dicEnergyActs);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_dicAni(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.dicAni);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsMechine(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // lsMechine is pushed with the same general Push as the dictionaries, not with a
                // type-specific push.
                translator.Push(L, gen_to_be_invoked.lsMechine);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_dicMechine(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // dicMechine maps an int key to a list of MeChineStateItem, the same shape as the
                // dictionary argument of DecodeMeChine.
                translator.Push(L, gen_to_be_invoked.dicMechine);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_szBody(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // szBody is pushed with PushGameGameSize, a push dedicated to Game.GameSize,
                // unlike the collection fields that use the general Push.
                translator.PushGameGameSize(L, gen_to_be_invoked.szBody);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_gravity(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // gravity goes back to Lua as an integer through xlua_pushinteger.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.gravity);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_strResName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // strResName is pushed as a Lua string through lua_pushstring.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.strResName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
        
        
        
        
        /// <summary>
        /// Setter callbacks read the object from slot 1 and the new value from slot 2, so
        /// role.dicAtkActs = v arrives as (role, v).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_dicAtkActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // The value is fetched as Dictionary<string, bool> and cast; a value the
                // translator returns as another type makes the cast throw, and the catch reports
                // it as a Lua error.
                gen_to_be_invoked.dicAtkActs = (System.Collections.Generic.Dictionary<string, bool>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, bool>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // An assignment yields no values, so zero results are reported.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_dicAllActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // dicAllActs takes Dictionary<string, int>, unlike the three bool-valued action
                // dictionaries, so a Lua value that suits one may fail the cast for the other.
                gen_to_be_invoked.dicAllActs = (System.Collections.Generic.Dictionary<string, int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, int>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_dicHitBackActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.dicHitBackActs = (System.Collections.Generic.Dictionary<string, bool>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, bool>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_dicEnergyActs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.dicEnergyActs = (System.Collections.Generic.Dictionary<string, bool>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, bool>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_dicAni(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // dicAni is fetched with Game.AniInfo as its value type before the cast.
                gen_to_be_invoked.dicAni = (System.Collections.Generic.Dictionary<string, Game.AniInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, Game.AniInfo>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsMechine(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsMechine = (System.Collections.Generic.List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.MeChineStateItem>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_dicMechine(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // The full nested generic type must be given to GetObject so the translator
                // produces a dictionary of int to List<MeChineStateItem>.
                gen_to_be_invoked.dicMechine = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Game.MeChineStateItem>>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Game.MeChineStateItem>>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_szBody(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // The GameSize value is read into a local through translator.Get with an out
                // parameter, and only then assigned to the field as a whole.
                Game.GameSize gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.szBody = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_gravity(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // gravity is written from xlua_tointeger, so the field receives a C# int.
                gen_to_be_invoked.gravity = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_strResName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleJsonData gen_to_be_invoked = (Game.RoleJsonData)translator.FastGetCSObj(L, 1);
                // The new name is read with lua_tostring from slot 2 and stored in strResName
                // directly, without any type check.
                gen_to_be_invoked.strResName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
